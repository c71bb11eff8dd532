/*
 * Keeps the title menu's strings in two arrays indexed by fixed numbers, menu and inter, which
 * stay empty (every slot null) until setLang runs. setLang turns lang into a column, and Fill
 * copies that column of each row in menuRows and interRows into the slot the row names. Only slots
 * listed in the rows are ever written; the rest of both arrays stay null, so callers must read
 * only listed indices, and only after the first setLang. A later setLang overwrites every listed
 * slot with the new language's text.
 */
namespace Terraria
{
	/// <summary>
	/// The title menu's text in the five languages the language screens offer.
	/// </summary>
	public class Lang
	{
		// 1 English, 2 Deutsch, 3 Italiano, 4 Français, 5 Español: the language screens' row numbers.
		// 0 until a language is chosen, which sends the first start to the language screen.
		public static int lang;
		/// <summary>
		/// Slots run from 0 to 146, and menuRows' highest index, 146, is the last one. Indices 16,
		/// 17, 97, 118, 120, 130, 134 and 135 have no row, so they stay null. A new row needs an
		/// index below 147, or Fill throws IndexOutOfRangeException when it writes it; a larger
		/// index also needs this size raised.
		/// </summary>
		public static string[] menu = new string[147];
		/// <summary>
		/// Slots run from 0 to 117, and interRows fills only 116 and 117, the last two; every lower
		/// slot stays null.
		/// </summary>
		public static string[] inter = new string[118];

		// Each row: index, then English, Deutsch, Italiano, Français, Español. The font holds only
		// Latin-1, so no text uses a character beyond it. Labels the menu follows with a value end
		// in the separator they need.
		private static readonly (int, string, string, string, string, string)[] menuRows =
		{
			(0, "Server Started", "Server gestartet", "Server avviato", "Serveur démarré", "Servidor iniciado"),
			(1, "Listening on port ", "Lauscht auf Port ", "In ascolto sulla porta ", "En écoute sur le port ", "Escuchando en el puerto "),
			(2, "Stop Server", "Server beenden", "Arresta server", "Arrêter le serveur", "Detener servidor"),
			(3, "Enter Server Password:", "Server-Passwort eingeben:", "Inserisci la password del server:", "Entrez le mot de passe du serveur :", "Introduce la contraseña del servidor:"),
			(4, "Accept", "Annehmen", "Accetta", "Accepter", "Aceptar"),
			(5, "Back", "Zurück", "Indietro", "Retour", "Atrás"),
			(6, "Cancel", "Abbrechen", "Annulla", "Annuler", "Cancelar"),
			(7, "Set Server Password:", "Server-Passwort festlegen:", "Imposta la password del server:", "Définir le mot de passe du serveur :", "Establece la contraseña del servidor:"),
			(8, "Starting server...", "Server wird gestartet...", "Avvio del server...", "Démarrage du serveur...", "Iniciando servidor..."),
			(9, "Failed to load world!", "Welt konnte nicht geladen werden!", "Impossibile caricare il mondo!", "Impossible de charger le monde !", "¡No se pudo cargar el mundo!"),
			(10, "Restore from Backup", "Aus Sicherung wiederherstellen", "Ripristina dal backup", "Restaurer la sauvegarde", "Restaurar copia de seguridad"),
			(11, "No backup found", "Keine Sicherung gefunden", "Nessun backup trovato", "Aucune sauvegarde trouvée", "No hay copia de seguridad"),
			(12, "Single Player", "Einzelspieler", "Giocatore singolo", "Solo", "Un jugador"),
			(13, "Multiplayer", "Mehrspieler", "Multigiocatore", "Multijoueur", "Multijugador"),
			(14, "Settings", "Einstellungen", "Impostazioni", "Paramètres", "Ajustes"),
			(15, "Exit", "Beenden", "Esci", "Quitter", "Salir"),
			(18, "Hair", "Haare", "Capelli", "Cheveux", "Pelo"),
			(19, "Eyes", "Augen", "Occhi", "Yeux", "Ojos"),
			(20, "Skin", "Haut", "Pelle", "Peau", "Piel"),
			(21, "Clothes", "Kleidung", "Vestiti", "Vêtements", "Ropa"),
			(22, "Male", "Männlich", "Maschio", "Homme", "Hombre"),
			(23, "Female", "Weiblich", "Femmina", "Femme", "Mujer"),
			// Difficulty 2, 1 and 0, and the headers that describe them on hover.
			(24, "Hardcore", "Schwer", "Difficile", "Difficile", "Difícil"),
			(25, "Mediumcore", "Mittel", "Medio", "Moyen", "Medio"),
			(26, "Softcore", "Leicht", "Facile", "Facile", "Fácil"),
			(27, "Random", "Zufällig", "Casuale", "Aléatoire", "Aleatorio"),
			(28, "Create", "Erstellen", "Crea", "Créer", "Crear"),
			(29, "Death is permanent", "Der Tod ist endgültig", "La morte è definitiva", "La mort est définitive", "La muerte es permanente"),
			(30, "Drops items on death", "Verliert beim Tod Gegenstände", "Alla morte perde gli oggetti", "Perd ses objets à la mort", "Suelta objetos al morir"),
			(31, "Drops coins on death", "Verliert beim Tod Münzen", "Alla morte perde le monete", "Perd ses pièces à la mort", "Suelta monedas al morir"),
			(32, "Choose Difficulty", "Schwierigkeit wählen", "Scegli la difficoltà", "Choisir la difficulté", "Elige la dificultad"),
			(33, "Shirt", "Hemd", "Maglia", "Chemise", "Camisa"),
			(34, "Undershirt", "Unterhemd", "Maglietta", "Maillot de corps", "Camiseta"),
			(35, "Pants", "Hose", "Pantaloni", "Pantalon", "Pantalones"),
			(36, "Shoes", "Schuhe", "Scarpe", "Chaussures", "Zapatos"),
			// Followed by " " and the hair number.
			(37, "Hair Style", "Frisur", "Acconciatura", "Coiffure", "Peinado"),
			(38, "Hair Color", "Haarfarbe", "Colore capelli", "Couleur des cheveux", "Color del pelo"),
			(39, "Eye Color", "Augenfarbe", "Colore occhi", "Couleur des yeux", "Color de ojos"),
			(40, "Skin Color", "Hautfarbe", "Colore pelle", "Couleur de peau", "Color de piel"),
			(41, "Shirt Color", "Hemdfarbe", "Colore maglia", "Couleur de la chemise", "Color de camisa"),
			(42, "Undershirt Color", "Unterhemdfarbe", "Colore maglietta", "Couleur du maillot", "Color de camiseta"),
			(43, "Pants Color", "Hosenfarbe", "Colore pantaloni", "Couleur du pantalon", "Color de pantalones"),
			(44, "Shoe Color", "Schuhfarbe", "Colore scarpe", "Couleur des chaussures", "Color de zapatos"),
			(45, "Enter Character Name:", "Namen des Charakters eingeben:", "Inserisci il nome del personaggio:", "Entrez le nom du personnage :", "Introduce el nombre del personaje:"),
			// Followed by " " + name + "?".
			(46, "Delete", "Wirklich löschen:", "Eliminare", "Supprimer", "¿Borrar"),
			(47, "Host Options", "Host-Optionen", "Opzioni host", "Options d'hôte", "Opciones de anfitrión"),
			(48, "Enter World Name:", "Namen der Welt eingeben:", "Inserisci il nome del mondo:", "Entrez le nom du monde :", "Introduce el nombre del mundo:"),
			(49, "Full Screen: On", "Vollbild: An", "Schermo intero: Attivo", "Plein écran : Activé", "Pantalla completa: Activada"),
			(50, "Full Screen: Off", "Vollbild: Aus", "Schermo intero: Disattivo", "Plein écran : Désactivé", "Pantalla completa: Desactivada"),
			(51, "Resolution", "Auflösung", "Risoluzione", "Résolution", "Resolución"),
			// Also followed by ": " and the parallax value.
			(52, "Parallax", "Parallaxe", "Parallasse", "Parallaxe", "Paralaje"),
			(53, "Frame Skip: On", "Bilder überspringen: An", "Salto fotogrammi: Attivo", "Saut d'images : Activé", "Omitir fotogramas: Activado"),
			(54, "Frame Skip: Off", "Bilder überspringen: Aus", "Salto fotogrammi: Disattivo", "Saut d'images : Désactivé", "Omitir fotogramas: Desactivado"),
			(55, "Lighting: Color", "Beleuchtung: Farbig", "Illuminazione: Colori", "Éclairage : Couleur", "Iluminación: Color"),
			(56, "Lighting: White", "Beleuchtung: Weiß", "Illuminazione: Bianca", "Éclairage : Blanc", "Iluminación: Blanca"),
			(57, "Lighting: Simple", "Beleuchtung: Einfach", "Illuminazione: Semplice", "Éclairage : Simple", "Iluminación: Simple"),
			(58, "Lighting: Flat", "Beleuchtung: Flach", "Illuminazione: Piatta", "Éclairage : Plat", "Iluminación: Plana"),
			(59, "Quality: Auto", "Qualität: Auto", "Qualità: Auto", "Qualité : Auto", "Calidad: Auto"),
			(60, "Quality: High", "Qualität: Hoch", "Qualità: Alta", "Qualité : Haute", "Calidad: Alta"),
			(61, "Quality: Medium", "Qualität: Mittel", "Qualità: Media", "Qualité : Moyenne", "Calidad: Media"),
			(62, "Quality: Low", "Qualität: Niedrig", "Qualità: Bassa", "Qualité : Basse", "Calidad: Baja"),
			(63, "Video", "Grafik", "Video", "Vidéo", "Vídeo"),
			(64, "Cursor Color", "Cursorfarbe", "Colore cursore", "Couleur du curseur", "Color del cursor"),
			(65, "Volume", "Lautstärke", "Volume", "Volume", "Volumen"),
			(66, "Controls", "Steuerung", "Controlli", "Commandes", "Controles"),
			(67, "Autosave: On", "Autospeichern: An", "Salvataggio automatico: Attivo", "Sauvegarde auto : Activée", "Autoguardado: Activado"),
			(68, "Autosave: Off", "Autospeichern: Aus", "Salvataggio automatico: Disattivo", "Sauvegarde auto : Désactivée", "Autoguardado: Desactivado"),
			(69, "Autopause: On", "Autopause: An", "Pausa automatica: Attiva", "Pause auto : Activée", "Pausa automática: Activada"),
			(70, "Autopause: Off", "Autopause: Aus", "Pausa automatica: Disattiva", "Pause auto : Désactivée", "Pausa automática: Desactivada"),
			(71, "Item Text: On", "Gegenstandstext: An", "Testo oggetti: Attivo", "Texte des objets : Activé", "Texto de objetos: Activado"),
			(72, "Item Text: Off", "Gegenstandstext: Aus", "Testo oggetti: Disattivo", "Texte des objets : Désactivé", "Texto de objetos: Desactivado"),
			(73, "Choose a Resolution", "Auflösung wählen", "Scegli la risoluzione", "Choisir la résolution", "Elige la resolución"),
			// Key labels, each followed by its key's name. The resolution screen's apply row also
			// shows 74, and the multiplayer screen's 87 and 88 also label the last two keys.
			(74, "Up: ", "Hoch: ", "Su: ", "Haut : ", "Arriba: "),
			(75, "Down: ", "Runter: ", "Giù: ", "Bas : ", "Abajo: "),
			(76, "Left: ", "Links: ", "Sinistra: ", "Gauche : ", "Izquierda: "),
			(77, "Right: ", "Rechts: ", "Destra: ", "Droite : ", "Derecha: "),
			(78, "Jump: ", "Springen: ", "Salta: ", "Sauter : ", "Saltar: "),
			(79, "Throw Item: ", "Wegwerfen: ", "Getta oggetto: ", "Jeter l'objet : ", "Tirar objeto: "),
			(80, "Inventory: ", "Inventar: ", "Inventario: ", "Inventaire : ", "Inventario: "),
			(81, "Quick Heal: ", "Schnellheilung: ", "Cura rapida: ", "Soin rapide : ", "Curación rápida: "),
			(82, "Quick Mana: ", "Schnell-Mana: ", "Mana rapido: ", "Mana rapide : ", "Maná rápido: "),
			(83, "Quick Buff: ", "Schnell-Buff: ", "Potenziamento rapido: ", "Bonus rapide : ", "Mejora rápida: "),
			(84, "Grapple: ", "Greifhaken: ", "Rampino: ", "Grappin : ", "Gancho: "),
			(85, "Torch: ", "Fackel: ", "Torcia: ", "Torche : ", "Antorcha: "),
			(86, "Reset to Default", "Standard wiederherstellen", "Ripristina predefiniti", "Rétablir par défaut", "Restablecer"),
			(87, "Join", "Beitreten", "Unisciti", "Rejoindre", "Unirse"),
			(88, "Host & Play", "Hosten & Spielen", "Ospita e gioca", "Héberger et jouer", "Alojar y jugar"),
			(89, "Enter Server IP Address:", "IP-Adresse des Servers eingeben:", "Inserisci l'indirizzo IP del server:", "Entrez l'adresse IP du serveur :", "Introduce la IP del servidor:"),
			(90, "Enter Server Port:", "Server-Port eingeben:", "Inserisci la porta del server:", "Entrez le port du serveur :", "Introduce el puerto del servidor:"),
			(91, "Choose World Size", "Weltgröße wählen", "Scegli la dimensione del mondo", "Choisir la taille du monde", "Elige el tamaño del mundo"),
			(92, "Small", "Klein", "Piccolo", "Petit", "Pequeño"),
			(93, "Medium", "Mittel", "Medio", "Moyen", "Mediano"),
			(94, "Large", "Groß", "Grande", "Grand", "Grande"),
			(95, "Smart Cursor: ", "Smart-Cursor: ", "Cursore intelligente: ", "Curseur intelligent : ", "Cursor inteligente: "),
			(96, "Mount: ", "Reittier: ", "Cavalcatura: ", "Monture : ", "Montura: "),
			(98, "Sound", "Klang", "Suoni", "Sons", "Sonido"),
			(99, "Music", "Musik", "Musica", "Musique", "Música"),
			(100, "Background: On", "Hintergrund: An", "Sfondo: Attivo", "Arrière-plan : Activé", "Fondo: Activado"),
			(101, "Background: Off", "Hintergrund: Aus", "Sfondo: Disattivo", "Arrière-plan : Désactivé", "Fondo: Desactivado"),
			(102, "Select Language", "Sprache wählen", "Seleziona la lingua", "Choisir la langue", "Selecciona el idioma"),
			(103, "Language", "Sprache", "Lingua", "Langue", "Idioma"),
			(104, "Delete", "Löschen", "Elimina", "Supprimer", "Borrar"),
			(105, "Cancel", "Abbrechen", "Annulla", "Annuler", "Cancelar"),
			(106, "Map Style: ", "Kartenstil: ", "Stile mappa: ", "Style de carte : ", "Estilo del mapa: "),
			(107, "Full Map: ", "Große Karte: ", "Mappa intera: ", "Carte complète : ", "Mapa completo: "),
			(108, "Zoom In: ", "Hineinzoomen: ", "Ingrandisci: ", "Zoom avant : ", "Acercar: "),
			(109, "Zoom Out: ", "Herauszoomen: ", "Riduci: ", "Zoom arrière : ", "Alejar: "),
			(110, "Map Opacity Up: ", "Karte deckender: ", "Mappa più opaca: ", "Carte plus opaque : ", "Mapa más opaco: "),
			(111, "Map Opacity Down: ", "Karte transparenter: ", "Mappa meno opaca: ", "Carte moins opaque : ", "Mapa menos opaco: "),
			(112, "Map: On", "Karte: An", "Mappa: Attiva", "Carte : Activée", "Mapa: Activado"),
			(113, "Map: Off", "Karte: Aus", "Mappa: Disattiva", "Carte : Désactivée", "Mapa: Desactivado"),
			(114, "General", "Allgemein", "Generale", "Général", "General"),
			(115, "Map Controls", "Kartensteuerung", "Controlli mappa", "Commandes de la carte", "Controles del mapa"),
			// Followed by " " and the thread count, or by 117.
			(116, "Multicore Lighting:", "Mehrkern-Beleuchtung:", "Illuminazione multicore:", "Éclairage multiprocesseur :", "Iluminación multinúcleo:"),
			(117, "Off", "Aus", "Disattiva", "Désactivé", "Desactivada"),
			(119, "Ambient", "Umgebung", "Ambiente", "Ambiance", "Ambiente"),
			(121, "Smart Cursor: Toggle", "Smart-Cursor: Umschalten", "Cursore intelligente: Alterna", "Curseur intelligent : Basculer", "Cursor inteligente: Alternar"),
			(122, "Smart Cursor: Hold", "Smart-Cursor: Halten", "Cursore intelligente: Tieni premuto", "Curseur intelligent : Maintenir", "Cursor inteligente: Mantener"),
			// Followed by " " and one of 124 to 126.
			(123, "Invasion Progress:", "Invasionsfortschritt:", "Progresso invasione:", "Progression de l'invasion :", "Progreso de invasión:"),
			(124, "Off", "Aus", "Disattivo", "Désactivé", "Desactivado"),
			(125, "Auto", "Auto", "Auto", "Auto", "Auto"),
			(126, "Always", "Immer", "Sempre", "Toujours", "Siempre"),
			(127, "Clothing Style", "Kleidungsstil", "Stile vestiti", "Style de vêtements", "Estilo de ropa"),
			(128, "Placement Preview: On", "Platzierungsvorschau: An", "Anteprima posizionamento: Attiva", "Aperçu du placement : Activé", "Vista previa de colocación: Activada"),
			(129, "Placement Preview: Off", "Platzierungsvorschau: Aus", "Anteprima posizionamento: Disattiva", "Aperçu du placement : Désactivé", "Vista previa de colocación: Desactivada"),
			(131, "Achievements", "Erfolge", "Obiettivi", "Succès", "Logros"),
			// 132 when child safety is disabled.
			(132, "Child Safety: Off", "Jugendschutz: Aus", "Protezione minori: Disattiva", "Contrôle parental : Désactivé", "Protección infantil: Desactivada"),
			(133, "Child Safety: On", "Jugendschutz: An", "Protezione minori: Attiva", "Contrôle parental : Activé", "Protección infantil: Activada"),
			(136, "Online Lobby: Off", "Online-Lobby: Aus", "Lobby online: Disattiva", "Salon en ligne : Désactivé", "Sala en línea: Desactivada"),
			(137, "Online Lobby: On", "Online-Lobby: An", "Lobby online: Attiva", "Salon en ligne : Activé", "Sala en línea: Activada"),
			(138, "Friends Can Join: Off", "Freunde dürfen beitreten: Aus", "Accesso amici: Disattivo", "Accès des amis : Désactivé", "Acceso de amigos: Desactivado"),
			(139, "Friends Can Join: On", "Freunde dürfen beitreten: An", "Accesso amici: Attivo", "Accès des amis : Activé", "Acceso de amigos: Activado"),
			// 140 and 141 while friends cannot join, 142 and 143 while they can.
			(140, "Friends of Friends: Off", "Freunde von Freunden: Aus", "Amici degli amici: Disattivo", "Amis d'amis : Désactivé", "Amigos de amigos: Desactivado"),
			(141, "Friends of Friends: On", "Freunde von Freunden: An", "Amici degli amici: Attivo", "Amis d'amis : Activé", "Amigos de amigos: Activado"),
			(142, "Friends of Friends: Off", "Freunde von Freunden: Aus", "Amici degli amici: Disattivo", "Amis d'amis : Désactivé", "Amigos de amigos: Desactivado"),
			(143, "Friends of Friends: On", "Freunde von Freunden: An", "Amici degli amici: Attivo", "Amis d'amis : Activé", "Amigos de amigos: Activado"),
			(144, "Continue", "Weiter", "Continua", "Continuer", "Continuar"),
			(145, "Join a Friend", "Einem Freund beitreten", "Unisciti a un amico", "Rejoindre un ami", "Unirse a un amigo"),
			(146, "Join via IP", "Über IP beitreten", "Unisciti tramite IP", "Rejoindre par IP", "Unirse por IP")
		};

		/// <summary>
		/// Has the same layout as menuRows and is written into inter by the same Fill. Its indices
		/// 116 and 117 are slots of inter, not of menu, so they have nothing to do with menu's rows
		/// 116 and 117, which hold other texts.
		/// </summary>
		private static readonly (int, string, string, string, string, string)[] interRows =
		{
			(116, "Highlight New Items: Off", "Neue Gegenstände hervorheben: Aus", "Evidenzia nuovi oggetti: Disattivo", "Nouveaux objets en évidence : Non", "Resaltar objetos nuevos: Desactivado"),
			(117, "Highlight New Items: On", "Neue Gegenstände hervorheben: An", "Evidenzia nuovi oggetti: Attivo", "Nouveaux objets en évidence : Oui", "Resaltar objetos nuevos: Activado")
		};

		/// <summary>
		/// Fills menu and inter in the language lang names; English when english is set or no other
		/// language is chosen.
		/// </summary>
		public static void setLang(bool english = false)
		{
			// Maps lang to a position among a row's five texts. lang 0 (no choice yet) and lang 1
			// both give 0, English; lang 2 gives 1, Deutsch; lang 5 gives 4, Español. Any lang of
			// 1 or below, negatives included, falls back to English, and english true forces 0
			// whatever lang holds. lang must not exceed 5: 6 would give column 5, past the five
			// texts, and Fill would throw.
			int column = english || lang <= 1 ? 0 : lang - 1;
			// Both tables are filled with the same column, so after one call menu and inter hold
			// one language; filling only one of them would leave the other in the previous
			// language.
			Fill(menu, menuRows, column);
			// The two arrays are separate and no row writes into both, so these two calls may run
			// in either order.
			Fill(inter, interRows, column);
		}

		/// <summary>
		/// Writes each row's text for column into table at the row's own index, in row order. Only
		/// a row's first item places it; its position in the rows array does not matter, and if two
		/// rows named the same index the later one would win. Slots no row names keep what they
		/// held, which for these tables is null. Equal texts under different indices, such as 6 and
		/// 105 or 140 and 142, are separate slots, so editing one row leaves the other unchanged.
		/// </summary>
		private static void Fill(string[] table, (int, string, string, string, string, string)[] rows, int column)
		{
			// Each row is a copy of a value tuple, so the loop never changes menuRows or
			// interRows, and setLang can run as often as the language changes.
			foreach ((int, string, string, string, string, string) row in rows)
			{
				// Puts the tuple's five texts into an array so that column can index them:
				// position 0 is Item2 and position 4 is Item6. A new array is built for every row
				// on every call, which keeps the column lookup a plain index.
				string[] texts = { row.Item2, row.Item3, row.Item4, row.Item5, row.Item6 };
				// With lang 3, column is 2, so the row (5, "Back", ...) sets menu[5] to "Indietro"
				// and the row (104, "Delete", ...) sets menu[104] to "Elimina"; with english set,
				// the same rows write "Back" and "Delete".
				table[row.Item1] = texts[column];
			}
		}
	}
}
