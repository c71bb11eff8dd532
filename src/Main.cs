/*
 * Runs the game's host loop and the state it shares. The constructor records the single instance
 * and asks for a 1024 x 768 back buffer. LoadContent builds the sprite batch, fills the art fields
 * with blank white placeholders, loads fonts, display modes, default keys and the saved settings,
 * and then lists the player and world saves from disk. Each Update first copies mouse and keyboard
 * state into static fields, then runs the menu UI on the title screen or, inside a world, ticks
 * projectiles and the critter-cage animations; each Draw clears to a sky colour and draws either
 * the title menu or the world's visible tiles, players and projectiles, chosen by gameMenu. Most
 * fields are static, so the pools of players, projectiles, dust and gore, the tile grid, the
 * camera position and the mouse latches are read and written from anywhere in the class, and
 * settings go to a name=value text file whose list of names both writes the file and supplies the
 * defaults and types when it is read back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Terraria.GameContent;
using Terraria.UI;

namespace Terraria
{
    public partial class Main : Game
    {
        /// <summary>
        /// Set first thing in the constructor. Placeholder reaches the graphics device through it,
        /// so no placeholder texture can be made before Main has been constructed and its device
        /// exists.
        /// </summary>
        public static Main instance;
        /// <summary>
        /// Created in the constructor. ToggleFullScreen, SetResolution, Settings and LoadSettings
        /// all go through it, so none of them can run before a Main has been constructed.
        /// </summary>
        public static GraphicsDeviceManager graphics;
        /// <summary>
        /// Made in LoadContent. Every draw helper here writes through it and expects its caller to
        /// have opened a batch with Begin and to close it with End afterwards.
        /// </summary>
        public static SpriteBatch spriteBatch;
        /// <summary>
        /// One generator shared by the whole class; CritterCages draws several values from it for
        /// every cage slot on each tick, so the sequence is consumed in the order of the loops
        /// there.
        /// </summary>
        public static System.Random rand = new System.Random();
        // True on the title screen; false while a world is played.
        public static bool gameMenu = true;

        // Cages animate while this is on; each animal has cageFrames variant slots.
        public static bool critterCage;
        /// <summary>
        /// Static initializers in one file run from top to bottom, so this must stay above the
        /// arrays it sizes; moved below them, they would all be built with length 0. Changing it
        /// after the class has initialized does not resize the arrays.
        /// </summary>
        public static int cageFrames = 47;
        /// <summary>
        /// Each animal keeps two parallel arrays of 47 entries, one entry per cage slot: the frame
        /// now shown, and the ticks spent in that frame or wait since the last change. CritterCages
        /// is the only code here that moves them.
        /// </summary>
        public static int[] bunnyCageFrame = new int[cageFrames];
        public static int[] bunnyCageFrameCounter = new int[cageFrames];
        public static int[] squirrelCageFrame = new int[cageFrames];
        public static int[] squirrelCageFrameCounter = new int[cageFrames];
        public static int[] squirrelCageFrameOrange = new int[cageFrames];
        public static int[] squirrelCageFrameCounterOrange = new int[cageFrames];
        public static int[] mallardCageFrame = new int[cageFrames];
        public static int[] mallardCageFrameCounter = new int[cageFrames];
        public static int[] duckCageFrame = new int[cageFrames];
        public static int[] duckCageFrameCounter = new int[cageFrames];
        public static int[] birdCageFrame = new int[cageFrames];
        public static int[] birdCageFrameCounter = new int[cageFrames];
        public static int[] blueBirdCageFrame = new int[cageFrames];
        public static int[] blueBirdCageFrameCounter = new int[cageFrames];
        public static int[] redBirdCageFrame = new int[cageFrames];
        public static int[] redBirdCageFrameCounter = new int[cageFrames];
        public static int[] penguinCageFrame = new int[cageFrames];
        public static int[] penguinCageFrameCounter = new int[cageFrames];
        public static int[] snailCageFrame = new int[cageFrames];
        public static int[] snailCageFrameCounter = new int[cageFrames];
        public static int[] snail2CageFrame = new int[cageFrames];
        public static int[] snail2CageFrameCounter = new int[cageFrames];
        public static int[] frogCageFrame = new int[cageFrames];
        public static int[] frogCageFrameCounter = new int[cageFrames];
        public static int[] mouseCageFrame = new int[cageFrames];
        public static int[] mouseCageFrameCounter = new int[cageFrames];
        public static int[] wormCageFrame = new int[cageFrames];
        public static int[] wormCageFrameCounter = new int[cageFrames];
        public static int[] grasshopperCageFrame = new int[cageFrames];
        public static int[] grasshopperCageFrameCounter = new int[cageFrames];
        public static int[] fishBowlFrame = new int[cageFrames];
        public static int[] fishBowlFrameCounter = new int[cageFrames];
        /// <summary>
        /// The fish's speed mode per slot, 0 to 4; CritterCages picks it at random and uses it to
        /// choose how many ticks each frame is held.
        /// </summary>
        public static byte[] fishBowlFrameMode = new byte[cageFrames];
        /// <summary>
        /// The two-dimensional cage arrays put the animal's variant first and the cage slot second:
        /// scorpions have 2 variants, butterflies 9, jellyfish and slugs 3 each.
        /// </summary>
        public static int[,] scorpionCageFrame = new int[2, cageFrames];
        public static int[,] scorpionCageFrameCounter = new int[2, cageFrames];
        public static int[,] butterflyCageFrame = new int[9, cageFrames];
        public static int[,] butterflyCageFrameCounter = new int[9, cageFrames];
        /// <summary>
        /// Speed 0 to 4 per butterfly; 10 is added while the frames run backwards, so the stored
        /// value is always 0 to 4 or 10 to 14.
        /// </summary>
        public static byte[,] butterflyCageMode = new byte[9, cageFrames];
        public static int[,] jellyfishCageFrame = new int[3, cageFrames];
        public static int[,] jellyfishCageFrameCounter = new int[3, cageFrames];
        /// <summary>
        /// Phase 0 to 3 per jellyfish, moved through in order by CritterCages: drift, rise, pulse,
        /// sink.
        /// </summary>
        public static byte[,] jellyfishCageMode = new byte[3, cageFrames];
        public static int[,] slugCageFrame = new int[3, cageFrames];
        public static int[,] slugCageFrameCounter = new int[3, cageFrames];

        /// <summary>
        /// Records the instance, creates the device manager and asks for a 1024 x 768 back buffer,
        /// the same size as the default screenWidth, screenHeight and pending resolution;
        /// LoadSettings can replace the size later through SetResolution.
        /// </summary>
        public Main()
        {
            instance = this;
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1024;
            graphics.PreferredBackBufferHeight = 768;
            // The system pointer is hidden; DrawThickCursor draws from cursorTextures at the mouse
            // position instead.
            base.IsMouseVisible = false;
        }

        /// <summary>
        /// The order matters: the sprite batch must exist before anything draws, LoadPlayerArt
        /// needs the device that instance exposes, LoadMenuContent ends by reading the settings
        /// file (which may move menuMode to the language screen), and the player and world lists
        /// are read from disk last.
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(base.GraphicsDevice);
            LoadPlayerArt();
            LoadMenuContent();
            LoadPlayers();
            LoadWorlds();
        }

        /// <summary>
        /// Input is read before anything else, so the menu UI and the world tick both see this
        /// update's mouse and keys. Projectiles and cage animations stand still on the title screen
        /// because they run only while gameMenu is false.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            UpdateMenuInput(gameTime);
            if (!gameMenu)
            {
                UpdateProjectiles();
                CritterCages();
            }
            // Lets the framework update any registered game components after the code above has
            // run.
            base.Update(gameTime);
        }

        /// <summary>
        /// DrawMenuFrame acts only when gameMenu is true and DrawWorld only when it is false, each
        /// testing it at the moment it is called, and both draw over the cleared sky.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // The sky behind the title screen and the world is a plain colour.
            base.GraphicsDevice.Clear(new Color(100, 150, 255));
            DrawMenuFrame(gameTime);
            DrawWorld();
            // Draws any registered drawable components after the frame's own content.
            base.Draw(gameTime);
        }

        // The worlds: the saved list, the grid's size and spawn point, and drawing a world.
        public static List<Terraria.IO.WorldFileData> WorldList = new List<Terraria.IO.WorldFileData>();
        public static Terraria.IO.WorldFileData ActiveWorldFileData;
        public UIState _worldSelectMenu = new UIWorldSelect();
        // The surface line in tiles: the ground starts below it.
        public static double worldSurface;
        // The tile a player enters the world on: its top edge is where the feet stand.
        public static int spawnTileX;
        public static int spawnTileY;
        /// <summary>
        /// The one tint DrawWorld gives every active tile, since all tiles share a single blank
        /// texture.
        /// </summary>
        public static Color groundColor = new Color(151, 107, 75);

        // Local worlds, then cloud worlds, each folder in name order.
        public static void LoadWorlds()
        {
            // Cleared first, so calling this again after EraseWorld rebuilds the list instead of
            // appending duplicates; an index into WorldList is only meaningful until the next
            // call.
            WorldList.Clear();
            // The first pass reads the local folder and the second the cloud folder, so every
            // local world comes before every cloud world in the list.
            foreach (bool cloud in new bool[] { false, true })
            {
                string folder = Terraria.IO.WorldFile.GetWorldFolder(cloud);
                // A folder that does not exist is skipped, not created, which leaves that half of
                // the list empty.
                if (Directory.Exists(folder))
                {
                    string[] files = Directory.GetFiles(folder, "*.wld");
                    // Ordinal and case-blind: "alpha.wld" sorts before "Beta.wld", and names
                    // compare by character code rather than by the user's culture.
                    Array.Sort(files, StringComparer.OrdinalIgnoreCase);
                    foreach (string file in files)
                    {
                        // Each file becomes one metadata entry, tagged with the cloud flag of the
                        // pass that found it.
                        WorldList.Add(Terraria.IO.WorldFile.GetAllMetadata(file, cloud));
                    }
                }
            }
        }

        // The backup goes with the world.
        public static void EraseWorld(int i)
        {
            // File.Delete does not throw when the file is already gone, so a world that has no
            // backup is still erased without error.
            File.Delete(WorldList[i].Path);
            File.Delete(WorldList[i].Path + ".bak");
            // The list is rebuilt from disk, so each world that came after index i moves down one
            // place.
            LoadWorlds();
        }

        // In a world: the tiles on screen around the player, each active player, then the projectiles.
        private void DrawWorld()
        {
            if (gameMenu)
            {
                return;
            }
            // The camera follows the local player, the one in slot myPlayer.
            Player me = player[myPlayer];
            // Screen top-left in world pixels, truncated to whole pixels. A player centred at X
            // 1000.7 on a 1024-wide screen gives 1000.7 - 512 = 488.7, stored as 488.
            screenPosition = new Vector2((float)(int)(me.Center.X - (float)(screenWidth / 2)), (float)(int)(me.Center.Y - (float)(screenHeight / 2)));
            // This first batch holds only tiles; players and projectiles get their own batches
            // after it, so they are drawn over the ground.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
            // Visible tile columns and rows, clamped to the grid so tile[x, y] stays in range.
            // With screenPosition.X at 488: left = 488 / 16 = 30, right = 1512 / 16 = 94, plus 2 =
            // 96 (exclusive), which takes in the partly visible tiles at the edges.
            int left = Math.Max(0, (int)(screenPosition.X / 16f));
            int right = Math.Min(maxTilesX, (int)((screenPosition.X + (float)screenWidth) / 16f) + 2);
            int top = Math.Max(0, (int)(screenPosition.Y / 16f));
            int bottom = Math.Min(maxTilesY, (int)((screenPosition.Y + (float)screenHeight) / 16f) + 2);
            for (int x = left; x < right; x++)
            {
                for (int y = top; y < bottom; y++)
                {
                    // No tile art exists: a block is the blank white texture in the ground's colour.
                    if (tile[x, y] != null && tile[x, y].active)
                    {
                        // Screen rectangle of tile (x, y): world pixel x * 16 minus the camera.
                        // Tile 31 with the camera at 488 lands at 496 - 488 = 8.
                        spriteBatch.Draw(fadeTexture, new Rectangle(x * 16 - (int)screenPosition.X, y * 16 - (int)screenPosition.Y, 16, 16), groundColor);
                    }
                }
            }
            // Ended before the next Begin, since a SpriteBatch cannot be begun twice without an
            // End between.
            spriteBatch.End();
            // Players are drawn in an Immediate batch, as the menu's preview is.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
            // All 256 slots are scanned; only active ones are drawn, in slot order, and the
            // Immediate batch draws each at once, so a higher slot ends up over a lower one.
            for (int i = 0; i < player.Length; i++)
            {
                if (player[i].active)
                {
                    // PlayerFrame runs right before each DrawPlayer, so the frame it settles on is
                    // the one drawn this time.
                    player[i].PlayerFrame();
                    DrawPlayer(player[i], player[i].position, 0f, Vector2.Zero, 0f);
                }
            }
            spriteBatch.End();
            // Projectiles come last, over tiles and players, in a deferred batch of their own.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
            for (int i = 0; i < projectile.Length; i++)
            {
                if (projectile[i].active)
                {
                    // DrawProj takes the slot index and draws that projectile into this open
                    // batch.
                    DrawProj(i);
                }
            }
            spriteBatch.End();
        }

        // The title menu: its state, input, art, settings and the frame DrawMenu draws in.
        public static bool IsEngineLoaded;
        public static event Action OnEngineLoad;
        /// <summary>
        /// Which menu screen is shown; LoadSettings sets it to 1212 when the settings file has no
        /// Language line.
        /// </summary>
        public static int menuMode;
        public static int selectedMenu = -1;
        public static int selectedMenu2 = -1;
        public static int focusMenu = -1;
        // Mode 27 fills rows 0 to 15.
        public static int maxMenuItems = 16;
        public static int menuSkip;
        public static int textBlinkerCount;
        public static int textBlinkerState;
        public static int setKey = -1;
        public static bool slimeRain;
        public static bool render;
        public static bool chatMode;
        public static bool grabSky;
        public static bool dayTime = true;
        public static bool autoPass;
        public static bool autoPause;
        public static bool autoSave = true;
        public static bool blockMouse;
        public static bool eclipse;
        public static bool pumpkinMoon;
        public static bool snowMoon;
        public static bool expertMode;
        public static bool inputTextEnter;
        public static bool mapEnabled = true;
        public static bool menuMultiplayer;
        public static bool menuServer;
        /// <summary>
        /// Each update sets this to "pressed now, or pressed before and still marked released at
        /// the last drawn frame". Trace: button down on one update gives true; button up on the
        /// next update still gives true while mouseLeftRelease is true, and only after DrawMenu has
        /// cleared mouseLeftRelease does the following update give false.
        /// </summary>
        public static bool mouseLeft;
        public static bool mouseLeftRelease;
        public static bool mouseRight;
        public static bool mouseRightRelease;
        public static bool owBack = true;
        public static bool placementPreview = true;
        public static bool showItemText = true;
        public static bool showSpam;
        public static bool terrariasFixedTiming = true;
        public static bool cSmartToggle = true;
        /// <summary>
        /// Copied from IsActive on every update; MenuTextItem ignores the mouse while the window
        /// does not have focus.
        /// </summary>
        public static bool hasFocus = true;
        public static bool ServerSideCharacter;
        public static bool LogoT;
        public static bool HidePassword;
        public static int holyTiles;
        public static int evilTiles;
        public static int shroomTiles;
        public static int bloodTiles;
        public static int jungleTiles;
        public static int numChatLines = 10;
        /// <summary>
        /// Sized from numChatLines, which has to stay declared above it for the same top-to-bottom
        /// initializer reason as cageFrames.
        /// </summary>
        public static Terraria.UI.Chat.ChatLine[] chatLine = new Terraria.UI.Chat.ChatLine[numChatLines];
        public static int background;
        public static Vector2 screenLastPosition;
        /// <summary>
        /// Overwritten on each update from the back buffer, so after SetResolution or a full-screen
        /// change DrawWorld's centring and visible tile range follow the new size from the next
        /// update on.
        /// </summary>
        public static int screenWidth = 1024;
        public static int screenHeight = 768;
        public static int mouseX;
        public static int mouseY;
        public static Color tileColor = Color.White;
        public static Color selColor = Color.White;
        /// <summary>
        /// The cursor colour the user picked, saved as its packed 32-bit value; cursorColor is set
        /// back to it on every update.
        /// </summary>
        public static Color mouseColor = new Color(255, 50, 95);
        public static Color cursorColor = new Color(255, 50, 95);
        public static float cursorScale = 1f;
        // Label colours by menuState: 3 a newer version, 4 to 6 an error.
        public static Color highVersionColor = new Color(255, 255, 0);
        public static Color errorColor = new Color(255, 0, 0);
        public static float logoRotation;
        public static float logoRotationDirection = 1f;
        public static float logoRotationSpeed = 1f;
        public static float logoScale = 1f;
        public static float logoScaleDirection = 1f;
        public static float logoScaleSpeed = 1f;
        public static int LogoA = 255;
        public static int LogoB;
        public static Texture2D logoTexture;
        public static Texture2D logo2Texture;
        public static Texture2D hueTexture;
        public static Texture2D colorBarTexture;
        public static Texture2D colorBlipTexture;
        public static Texture2D colorSliderTexture;
        /// <summary>
        /// A 1 x 1 white texture; DrawWorld stretches it over each 16 x 16 tile.
        /// </summary>
        public static Texture2D fadeTexture;
        /// <summary>
        /// Only slot 0 exists; DrawThickCursor draws its outline from it.
        /// </summary>
        public static Texture2D[] cursorTextures = new Texture2D[1];
        public static SpriteFont fontDeathText;
        public static SpriteFont fontMouseText;
        public static int qaStyle;
        public static int invasionProgressMode = 2;
        public static int bgScroll;
        public static float caveParallax = 0.88f;
        public static int grabColorSlider;
        public static float hBar = -1f;
        public static float sBar = -1f;
        public static float lBar = 1f;
        /// <summary>
        /// One entry per menu row, sized by maxMenuItems declared above it; LoadMenuContent fills
        /// every entry with 0.8.
        /// </summary>
        public static float[] menuItemScale = new float[maxMenuItems];
        public static bool[] menuWide = new bool[maxMenuItems];
        public static int selectedWorld;
        public static int fadeCounter;
        public static int numDisplayModes;
        /// <summary>
        /// Empty until LoadMenuContent copies the adapter's modes; entry i of displayWidth and
        /// entry i of displayHeight describe the same mode.
        /// </summary>
        public static int[] displayWidth = new int[0];
        public static int[] displayHeight = new int[0];
        /// <summary>
        /// Written by SetResolution after the change has been applied, so they hold the last size
        /// actually asked of the device.
        /// </summary>
        public static int PendingResolutionWidth = 1024;
        public static int PendingResolutionHeight = 768;
        public static string statusText = "";
        public static string libPath = "";
        public static string worldName = "";
        public static string worldPathName = "";
        public static string newWorldName = "";
        /// <summary>
        /// Key bindings held as names of Keys members; ResetKeyBindings gives the defaults and
        /// Settings saves all twenty in a fixed order as Key0 to Key19.
        /// </summary>
        public static string cUp;
        public static string cDown;
        public static string cLeft;
        public static string cRight;
        public static string cJump;
        public static string cThrowItem;
        public static string cInv;
        public static string cHeal;
        public static string cMana;
        public static string cBuff;
        public static string cHook;
        public static string cTorch;
        public static string cSmart;
        public static string cMount;
        public static string cMapStyle;
        public static string cMapFull;
        public static string cMapZoomIn;
        public static string cMapZoomOut;
        public static string cMapAlphaUp;
        public static string cMapAlphaDown;
        public static float soundVolume = 1f;
        public static float musicVolume = 0.75f;
        public static float ambientVolume = 0.75f;
        // The servers last joined, newest first.
        public static string[] recentWorld = new string[7];
        /// <summary>
        /// Entry i of recentWorld, recentIP and recentPort describe one server. The three arrays
        /// must keep the same length, because Settings and LoadSettings walk all three using
        /// recentWorld.Length.
        /// </summary>
        public static string[] recentIP = new string[7];
        public static int[] recentPort = new int[7];
        public static System.Diagnostics.Process tServer = new System.Diagnostics.Process();
        /// <summary>
        /// The keyboard state read on the last update; UpdateMenuInput holds the previous one for a
        /// moment so it can tell a fresh Enter press from a held key.
        /// </summary>
        public static KeyboardState keyState;
        public string getIP = "127.0.0.1";
        public string getPort = "7777";
        public static Terraria.Net.ServerMode MenuServerMode;
        /// <summary>
        /// Given time only while gameMenu is true.
        /// </summary>
        public static UserInterface MenuUI = new UserInterface();
        public static UIState AchievementsMenu = new UIAchievementsMenu();
        // The settings file, the players and the worlds live here.
        public static string SavePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Program");
        // Text typed since the last GetInputText, with '\b' for each backspace.
        private static StringBuilder typedText = new StringBuilder();
        /// <summary>
        /// Frames counted since fpsSecond, which is the time of day in seconds when the current
        /// one-second window began; fpsShown keeps the total of the last finished window.
        /// </summary>
        private static int fpsCount;
        private static int fpsShown;
        private static double fpsSecond;

        private void LoadMenuContent()
        {
            // Content.Load resolves asset names under this folder, so it has to be set before the
            // two fonts are loaded.
            base.Content.RootDirectory = "Content";
            fontDeathText = base.Content.Load<SpriteFont>("Fonts/DeathText");
            fontMouseText = base.Content.Load<SpriteFont>("Fonts/MouseText");
            // No art exists: each texture is blank white, of the size the menu measures. The two
            // logos share one size because the night logo is drawn with the day logo's rectangle.
            logoTexture = BlankTexture(480, 140);
            logo2Texture = BlankTexture(480, 140);
            hueTexture = BlankTexture(178, 16);
            colorBarTexture = BlankTexture(178, 16);
            colorBlipTexture = BlankTexture(1, 8);
            colorSliderTexture = BlankTexture(6, 22);
            cursorTextures[0] = BlankTexture(14, 14);
            fadeTexture = BlankTexture(1, 1);
            // Items start at the rest size the menu shrinks unfocused items to.
            Array.Fill(menuItemScale, 0.8f);
            // Copied into a list so the modes can be counted and then read by index.
            List<DisplayMode> modes = new List<DisplayMode>(GraphicsAdapter.DefaultAdapter.SupportedDisplayModes);
            numDisplayModes = modes.Count;
            displayWidth = new int[numDisplayModes];
            displayHeight = new int[numDisplayModes];
            for (int i = 0; i < numDisplayModes; i++)
            {
                displayWidth[i] = modes[i].Width;
                displayHeight[i] = modes[i].Height;
            }
            // Defaults are set first; LoadSettings then uses each current value as the fallback
            // for any name missing from the file, so a key absent from settings.txt keeps its
            // default binding.
            ResetKeyBindings();
            LoadSettings();
            // Typed characters start to queue into typedText only from here on.
            base.Window.TextInput += OnTextInput;
        }

        /// <summary>
        /// Makes a new white texture on every call, with nothing cached, unlike Placeholder; width
        /// * height pixels are filled, for the logo 480 x 140 = 67200.
        /// </summary>
        private Texture2D BlankTexture(int width, int height)
        {
            Texture2D texture = new Texture2D(base.GraphicsDevice, width, height);
            Color[] pixels = new Color[width * height];
            Array.Fill(pixels, Color.White);
            texture.SetData(pixels);
            return texture;
        }

        /// <summary>
        /// Runs as the window reports each typed character, which can happen several times between
        /// updates; the characters wait in typedText until GetInputText takes them.
        /// </summary>
        private void OnTextInput(object sender, TextInputEventArgs e)
        {
            // Other control characters (Enter, Tab, Escape) are keys, not text.
            if (e.Character == '\b' || !char.IsControl(e.Character))
            {
                typedText.Append(e.Character);
            }
        }

        /// <summary>
        /// Returns oldString with the text typed since the last call appended; each backspace
        /// deletes one character.
        /// </summary>
        public static string GetInputText(string oldString)
        {
            // Trace: oldString "abc" with "d\b\bx" queued gives "abcd", then "abc", then "ab",
            // then "abx".
            StringBuilder text = new StringBuilder(oldString);
            foreach (char c in typedText.ToString())
            {
                if (c != '\b')
                {
                    text.Append(c);
                }
                else if (text.Length > 0)
                {
                    // Only reached when there is a character to remove, so backspaces beyond the
                    // start of the text are dropped rather than taking the length below zero.
                    text.Length--;
                }
            }
            // The queue is emptied, so each typed character is handed out once, to whichever
            // caller asks first.
            typedText.Clear();
            return text.ToString();
        }

        /// <summary>
        /// Throws away queued typing without applying it, so the next GetInputText sees only
        /// characters typed after this call.
        /// </summary>
        public static void clrInput()
        {
            typedText.Clear();
        }

        private void UpdateMenuInput(GameTime gameTime)
        {
            // The release latches hold whether the button was up on the previous drawn frame: only
            // DrawMenu sets them, at its end. A press, and Enter, stays until a frame has drawn it,
            // however many updates run before that frame.
            MouseState mouse = Mouse.GetState();
            // Window-relative pixels, compared directly against menu item positions.
            mouseX = mouse.X;
            mouseY = mouse.Y;
            mouseLeft = mouse.LeftButton == ButtonState.Pressed || (mouseLeft && mouseLeftRelease);
            mouseRight = mouse.RightButton == ButtonState.Pressed || (mouseRight && mouseRightRelease);
            KeyboardState oldKeys = keyState;
            keyState = Keyboard.GetState();
            // True only on the update where Enter goes from up to down; |= keeps that press until
            // DrawMenuFrame clears it, and holding Enter down does not set it again.
            inputTextEnter |= keyState.IsKeyDown(Keys.Enter) && !oldKeys.IsKeyDown(Keys.Enter);
            hasFocus = base.IsActive;
            // Read on every update so that a resolution or full-screen change reaches screenWidth
            // and screenHeight without any other call.
            screenWidth = base.GraphicsDevice.PresentationParameters.BackBufferWidth;
            screenHeight = base.GraphicsDevice.PresentationParameters.BackBufferHeight;
            cursorColor = mouseColor;
            if (gameMenu)
            {
                // The menu UI receives time only while the title screen shows, so its elements do
                // not update inside a world.
                MenuUI.Update(gameTime);
            }
        }

        /// <summary>
        /// Does nothing inside a world; on the title screen it opens a batch, lets DrawMenu draw
        /// into it and close it, then consumes the pending Enter press.
        /// </summary>
        private void DrawMenuFrame(GameTime gameTime)
        {
            if (gameMenu)
            {
                // DrawMenu draws on the sky and ends the batch itself.
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
                DrawMenu(gameTime);
                // Cleared only after DrawMenu has read it, so an Enter press is seen by the first
                // menu frame drawn after it and not by later ones.
                inputTextEnter = false;
            }
        }

        /// <summary>
        /// Draws the frames drawn in the last whole second at the top left.
        /// </summary>
        public void DrawFPS()
        {
            // Counts this call as one drawn frame, so the figure shown is the number of calls in
            // the last second.
            fpsCount++;
            double now = DateTime.Now.TimeOfDay.TotalSeconds;
            // The second test handles midnight, when TimeOfDay drops back to 0: with fpsSecond at
            // 86399.6 and now at 0.3, now < fpsSecond starts a new window at once instead of
            // waiting a full day for the difference to reach 1.
            if (now - fpsSecond >= 1.0 || now < fpsSecond)
            {
                // Shows the count including this call and starts counting again; at 60 frames a
                // second the label reads about 60.
                fpsShown = fpsCount;
                fpsCount = 0;
                fpsSecond = now;
            }
            // Needs a batch already opened by the caller; the text sits 4 px in from the top-left
            // corner.
            spriteBatch.DrawString(fontMouseText, fpsShown + " fps", new Vector2(4f, 4f), Color.White);
        }

        /// <summary>
        /// Draws a dark outline around the cursor; returns where the cursor sprite goes relative
        /// to the mouse.
        /// </summary>
        public Vector2 DrawThickCursor(bool smart = false)
        {
            // The menu has no smart cursor, so both kinds get the same outline.
            for (int i = 0; i < 4; i++)
            {
                // For i from 0 to 3 the offsets are (-2, 0), (2, 0), (0, -2) and (0, 2): four dark
                // copies around the mouse point.
                Vector2 offset = new Vector2((i == 0) ? -2 : ((i == 1) ? 2 : 0), (i == 2) ? -2 : ((i == 3) ? 2 : 0));
                // Each copy uses cursorScale and the near-black colour (20, 20, 20), and needs a
                // batch opened by the caller.
                spriteBatch.Draw(cursorTextures[0], new Vector2((float)mouseX, (float)mouseY) + offset, null, new Color(20, 20, 20), 0f, default(Vector2), cursorScale, SpriteEffects.None, 0f);
            }
            // Zero: the caller's cursor sprite goes exactly on the mouse point.
            return Vector2.Zero;
        }

        public static void StopSlimeRain(bool announce = true)
        {
            // The title screen has no chat to announce the end in.
            slimeRain = false;
        }

        /// <summary>
        /// Flips the mode and applies it at once; the next SaveSettings stores the new state under
        /// FullScreen.
        /// </summary>
        public static void ToggleFullScreen()
        {
            graphics.IsFullScreen = !graphics.IsFullScreen;
            graphics.ApplyChanges();
        }

        /// <summary>
        /// The change is applied first and then recorded in the pending pair. LoadSettings calls
        /// this with the saved Width and Height, so a loaded size is applied the same way as one
        /// chosen in the menu.
        /// </summary>
        public static void SetResolution(int width, int height)
        {
            graphics.PreferredBackBufferWidth = width;
            graphics.PreferredBackBufferHeight = height;
            graphics.ApplyChanges();
            PendingResolutionWidth = width;
            PendingResolutionHeight = height;
        }

        /// <summary>
        /// Every name is spelled as a member of the Keys enum. The twenty values are saved, in the
        /// order Settings lists them, as Key0 to Key19.
        /// </summary>
        public static void ResetKeyBindings()
        {
            cUp = "W";
            cDown = "S";
            cLeft = "A";
            cRight = "D";
            cJump = "Space";
            cThrowItem = "T";
            cInv = "Escape";
            cHeal = "H";
            cMana = "J";
            cBuff = "B";
            cHook = "E";
            cTorch = "LeftShift";
            cSmart = "LeftControl";
            cMount = "R";
            // The same map keys the map-key screen's reset gives.
            cMapStyle = "Tab";
            cMapFull = "M";
            cMapZoomIn = "Add";
            cMapZoomOut = "Subtract";
            cMapAlphaUp = "PageUp";
            cMapAlphaDown = "PageDown";
        }

        /// <summary>
        /// Settings are written before Exit, so options changed during this run are on disk when
        /// the game closes.
        /// </summary>
        public void QuitGame()
        {
            SaveSettings();
            Exit();
        }

        /// <summary>
        /// Always settings.txt directly inside SavePath.
        /// </summary>
        private static string SettingsPath
        {
            get
            {
                return Path.Combine(SavePath, "settings.txt");
            }
        }

        // Every value the menu changes, by name. Language is left out: it is written only once chosen.
        private static List<KeyValuePair<string, object>> Settings()
        {
            // This one list drives both directions: SaveSettings writes each name with its current
            // value, and LoadSettings uses each value both as the default and, through its runtime
            // type (bool, int, float, uint or string), as the type to parse the saved text into.
            // The names in the file need not match the field names, so an entry added here must
            // also be assigned back in LoadSettings.
            List<KeyValuePair<string, object>> s = new List<KeyValuePair<string, object>>();
            s.Add(new KeyValuePair<string, object>("FullScreen", graphics.IsFullScreen));
            // The preferred size, which is the one SetResolution last asked for.
            s.Add(new KeyValuePair<string, object>("Width", graphics.PreferredBackBufferWidth));
            s.Add(new KeyValuePair<string, object>("Height", graphics.PreferredBackBufferHeight));
            s.Add(new KeyValuePair<string, object>("Parallax", caveParallax));
            s.Add(new KeyValuePair<string, object>("FrameSkip", terrariasFixedTiming));
            s.Add(new KeyValuePair<string, object>("LightingMode", Lighting.lightMode));
            s.Add(new KeyValuePair<string, object>("LightingThreads", Lighting.LightingThreads));
            s.Add(new KeyValuePair<string, object>("Quality", qaStyle));
            s.Add(new KeyValuePair<string, object>("Background", owBack));
            s.Add(new KeyValuePair<string, object>("Autosave", autoSave));
            s.Add(new KeyValuePair<string, object>("Autopause", autoPause));
            s.Add(new KeyValuePair<string, object>("ItemText", showItemText));
            s.Add(new KeyValuePair<string, object>("Map", mapEnabled));
            s.Add(new KeyValuePair<string, object>("SmartCursor", cSmartToggle));
            s.Add(new KeyValuePair<string, object>("InvasionProgress", invasionProgressMode));
            s.Add(new KeyValuePair<string, object>("PlacementPreview", placementPreview));
            s.Add(new KeyValuePair<string, object>("ChildSafetyDisabled", ChildSafety.Disabled));
            s.Add(new KeyValuePair<string, object>("HighlightNewItems", ItemSlot.Options.HighlightNewItems));
            // The colour goes out as one unsigned 32-bit number, so LoadSettings parses it back as
            // a uint and all four channels return together.
            s.Add(new KeyValuePair<string, object>("CursorColor", mouseColor.PackedValue));
            s.Add(new KeyValuePair<string, object>("SoundVolume", soundVolume));
            s.Add(new KeyValuePair<string, object>("MusicVolume", musicVolume));
            s.Add(new KeyValuePair<string, object>("AmbientVolume", ambientVolume));
            // The array order fixes each key's number: cUp is Key0 and cMapAlphaDown is Key19.
            // LoadSettings assigns keys[0] to keys[19] back in the same order, so the two lists
            // must change together.
            string[] keys = { cUp, cDown, cLeft, cRight, cJump, cThrowItem, cInv, cHeal, cMana, cBuff, cHook, cTorch, cSmart, cMount, cMapStyle, cMapFull, cMapZoomIn, cMapZoomOut, cMapAlphaUp, cMapAlphaDown };
            for (int i = 0; i < keys.Length; i++)
            {
                s.Add(new KeyValuePair<string, object>("Key" + i, keys[i]));
            }
            // Seven servers with three entries each: RecentWorld0, RecentIP0 and RecentPort0, then
            // index 1, and so on up to 6.
            for (int i = 0; i < recentWorld.Length; i++)
            {
                s.Add(new KeyValuePair<string, object>("RecentWorld" + i, recentWorld[i]));
                s.Add(new KeyValuePair<string, object>("RecentIP" + i, recentIP[i]));
                s.Add(new KeyValuePair<string, object>("RecentPort" + i, recentPort[i]));
            }
            return s;
        }

        /// <summary>
        /// Writes the settings to SavePath as lines of name=value.
        /// </summary>
        public static void SaveSettings()
        {
            StringBuilder file = new StringBuilder();
            // A value below 1 means no language has been chosen, so the Language line is left out
            // and the next start opens the language screen again.
            if (Lang.lang >= 1)
            {
                file.Append("Language=").Append(Lang.lang).Append('\n');
            }
            foreach (KeyValuePair<string, object> setting in Settings())
            {
                // InvariantCulture keeps a float such as 0.75 written as "0.75" even on systems
                // that use a decimal comma, and bools come out as True or False. A null recent
                // world or IP is written as an empty value, since Convert.ToString returns an
                // empty string for null.
                file.Append(setting.Key).Append('=').Append(Convert.ToString(setting.Value, CultureInfo.InvariantCulture)).Append('\n');
            }
            // Creates SavePath on the first save and does nothing when it already exists.
            Directory.CreateDirectory(SavePath);
            // Replaces the whole file each time; no earlier line survives a save.
            File.WriteAllText(SettingsPath, file.ToString());
        }

        /// <summary>
        /// Reads back what SaveSettings wrote; a value not in the file keeps its default. With no
        /// saved language the program starts on the first-start language screen.
        /// </summary>
        public static void LoadSettings()
        {
            Dictionary<string, string> file = new Dictionary<string, string>();
            if (File.Exists(SettingsPath))
            {
                foreach (string line in File.ReadAllLines(SettingsPath))
                {
                    // Splits at the first '=', so a value may itself contain '='. A line with no
                    // '=' or one starting with '=' is skipped, and a name that appears twice keeps
                    // its last value.
                    int split = line.IndexOf('=');
                    if (split > 0)
                    {
                        file[line.Substring(0, split)] = line.Substring(split + 1);
                    }
                }
            }
            string language;
            if (file.TryGetValue("Language", out language))
            {
                Lang.lang = int.Parse(language);
                Lang.setLang(false);
            }
            else
            {
                menuMode = 1212;
            }
            Dictionary<string, object> s = new Dictionary<string, object>();
            // Each setting is rebuilt from the file when present, otherwise from its current
            // value. Trace: "MusicVolume=0.5" with the default 0.75f is converted to the float
            // 0.5; with no "Map" line the default true is kept.
            foreach (KeyValuePair<string, object> setting in Settings())
            {
                string text;
                // When the file has the name but the default is null (an unset recent server
                // string), the raw text is kept as it stands; when the name is missing, text is
                // null and the default is used. Convert.ChangeType throws on text that does not
                // parse as the default's type.
                s[setting.Key] = (file.TryGetValue(setting.Key, out text) && setting.Value != null) ? Convert.ChangeType(text, setting.Value.GetType(), CultureInfo.InvariantCulture) : (text ?? setting.Value);
            }
            // Each cast unboxes, so it must name exactly the type Settings boxed for that entry.
            graphics.IsFullScreen = (bool)s["FullScreen"];
            // Goes through SetResolution so the saved size is applied to the device and the
            // pending pair updated in one step.
            SetResolution((int)s["Width"], (int)s["Height"]);
            caveParallax = (float)s["Parallax"];
            terrariasFixedTiming = (bool)s["FrameSkip"];
            Lighting.lightMode = (int)s["LightingMode"];
            Lighting.LightingThreads = (int)s["LightingThreads"];
            qaStyle = (int)s["Quality"];
            owBack = (bool)s["Background"];
            autoSave = (bool)s["Autosave"];
            autoPause = (bool)s["Autopause"];
            showItemText = (bool)s["ItemText"];
            mapEnabled = (bool)s["Map"];
            cSmartToggle = (bool)s["SmartCursor"];
            invasionProgressMode = (int)s["InvasionProgress"];
            placementPreview = (bool)s["PlacementPreview"];
            ChildSafety.Disabled = (bool)s["ChildSafetyDisabled"];
            ItemSlot.Options.HighlightNewItems = (bool)s["HighlightNewItems"];
            // Setting PackedValue rebuilds all four channels, alpha included, from the saved
            // number.
            mouseColor.PackedValue = (uint)s["CursorColor"];
            soundVolume = (float)s["SoundVolume"];
            musicVolume = (float)s["MusicVolume"];
            ambientVolume = (float)s["AmbientVolume"];
            // Twenty entries, read as Key0 to Key19 in the order Settings wrote them.
            string[] keys = new string[20];
            for (int i = 0; i < keys.Length; i++)
            {
                keys[i] = (string)s["Key" + i];
            }
            cUp = keys[0];
            cDown = keys[1];
            cLeft = keys[2];
            cRight = keys[3];
            cJump = keys[4];
            cThrowItem = keys[5];
            cInv = keys[6];
            cHeal = keys[7];
            cMana = keys[8];
            cBuff = keys[9];
            cHook = keys[10];
            cTorch = keys[11];
            cSmart = keys[12];
            cMount = keys[13];
            cMapStyle = keys[14];
            cMapFull = keys[15];
            cMapZoomIn = keys[16];
            cMapZoomOut = keys[17];
            cMapAlphaUp = keys[18];
            cMapAlphaDown = keys[19];
            for (int i = 0; i < recentWorld.Length; i++)
            {
                // A recent slot saved while empty or null comes back as an empty string, not null.
                recentWorld[i] = (string)s["RecentWorld" + i];
                recentIP[i] = (string)s["RecentIP" + i];
                recentPort[i] = (int)s["RecentPort" + i];
            }
        }

        // Projectiles and the world's tick.
        public static int maxTilesX = 4200;
        public static int maxTilesY = 1200;
        // The world grid, one cell per 16 x 16 px; a null cell is empty air.
        public static Tile[,] tile = new Tile[maxTilesX, maxTilesY];
        // The world's bounds in px: a projectile touching them vanishes.
        public static float leftWorld = 0f;
        /// <summary>
        /// With the sizes above the world is 4200 * 16 = 67200 px wide and 1200 * 16 = 19200 px
        /// tall.
        /// </summary>
        public static float rightWorld = (float)(maxTilesX * 16);
        public static float topWorld = 0f;
        public static float bottomWorld = (float)(maxTilesY * 16);
        /// <summary>
        /// Two hundred slots, each filled with its own new NPC by ConvertAll, so no slot starts
        /// null.
        /// </summary>
        public static NPC[] npc = Array.ConvertAll(new NPC[200], slot => new NPC());
        // Per projectile type: the kind is a pet. Update reads it for every type below 9000.
        public static bool[] projPet = new bool[9000];
        // 0 single player, 1 client, 2 server.
        public static int netMode;
        // The chat, oldest line first.
        public static List<(string text, Color color)> chatLines = new List<(string text, Color color)>();

        // Nothing here hides the chat, so force changes nothing.
        public static void NewText(string newText, byte R = 255, byte G = 255, byte B = 255, bool force = false)
        {
            // White unless a colour is given; the Color made from the three bytes has full alpha.
            chatLines.Add((newText, new Color(R, G, B)));
        }

        // Hue, saturation and luminosity from 0 to 1.
        public static Color hslToRgb(float Hue, float Saturation, float Luminosity)
        {
            // q and p are the top and bottom of each channel's ramp. Trace for pure red, hue 0,
            // saturation 1, luminosity 0.5: q = 0.5 * 2 = 1 and p = 2 * 0.5 - 1 = 0. Red then uses
            // hue + 1/3 and returns q, so 255; green at hue 0 returns p, 0; blue at -1/3 wraps to
            // 2/3 and returns p, 0. A grey at luminosity 0.5 gives 127.5 for each channel, which
            // Math.Round turns into 128.
            float q = Luminosity < 0.5f ? Luminosity * (1f + Saturation) : Luminosity + Saturation - Luminosity * Saturation;
            float p = 2f * Luminosity - q;
            // Rounded, not cut as Color's float constructor does, so a colour survives rgbToHsl and back.
            return new Color((int)Math.Round(255f * hueToRgb(p, q, Hue + 1f / 3f)), (int)Math.Round(255f * hueToRgb(p, q, Hue)), (int)Math.Round(255f * hueToRgb(p, q, Hue - 1f / 3f)));
        }

        // One channel of hslToRgb; t is the hue moved by the channel's third of the colour wheel.
        private static float hueToRgb(float p, float q, float t)
        {
            // Wraps t into the range 0 up to 1: -1/3 becomes 2/3 and 4/3 becomes 1/3.
            t -= (float)Math.Floor(t);
            // Rising edge: from p at t = 0 up to q at t = 1/6.
            if (t < 1f / 6f)
            {
                return p + (q - p) * 6f * t;
            }
            // Plateau at q from t = 1/6 to t = 1/2.
            if (t < 0.5f)
            {
                return q;
            }
            // Falling edge back down to p by t = 2/3; from there up to 1 the channel stays at p.
            if (t < 2f / 3f)
            {
                return p + (q - p) * (2f / 3f - t) * 6f;
            }
            return p;
        }

        // No sound art exists yet, so there is nothing to play.
        public static void PlaySound(int type, int x = -1, int y = -1, int Style = 1, float volumeScale = 1f, float pitchOffset = 0f)
        {
        }

        // One tick of the world's projectiles, slot by slot (Update skips a free slot). Update only
        // adds to the owners' minion counts, so they start again from 0 each tick.
        public static void UpdateProjectiles()
        {
            // All 256 players are zeroed before any projectile runs, so the counts come only from
            // this tick's projectile updates.
            for (int i = 0; i < player.Length; i++)
            {
                player[i].numMinions = 0;
                player[i].slotsMinions = 0f;
            }
            for (int i = 0; i < projectile.Length; i++)
            {
                // Each projectile is passed its own slot index; free slots are passed too and skip
                // themselves.
                projectile[i].Update(i);
            }
        }

        // The player sprite: players, particle pools, the layer queue and the art DrawPlayer reads.
        // Slot 255 is "nobody"; each slot knows its own index.
        public static Player[] player = NewPlayers();
        // The slot of the player this client plays.
        public static int myPlayer;
        /// <summary>
        /// Pools of 6000 dust, 500 gore and 1000 projectiles, all created at class initialization
        /// as the player pool above is; projectiles also carry their slot index in whoAmI.
        /// </summary>
        public static Dust[] dust = NewDusts();
        public static Gore[] gore = NewGores();
        public static Projectile[] projectile = NewProjectiles();
        // The layers of the player being drawn, and the particles it spawned (they turn with it).
        public static List<Terraria.DataStructures.DrawData> playerDrawData = new List<Terraria.DataStructures.DrawData>();
        public static List<int> playerDrawDust = new List<int>();
        public static List<int> playerDrawGore = new List<int>();
        // The world pixel at the screen's top-left.
        public static Vector2 screenPosition;
        public static bool gamePaused;
        // The brightness of pulsing text and glows.
        public static byte mouseTextColor = 255;
        // A rainbow colour's channels.
        public static int DiscoR = 255;
        public static int DiscoG;
        public static int DiscoB;
        // Per body frame: where the off hand holds a balloon, from the hitbox's top-left.
        public static Vector2[] OffsetsPlayerOffhand = new Vector2[20];
        // The plain sprite shader; applying its pass undoes any dye.
        public static Effect pixelShader;
        // [skin variant 0 to 7, body part 0 to 14].
        public static Texture2D[,] playerTextures = new Texture2D[8, 15];
        /// <summary>
        /// Each slot of these art arrays is filled by LoadPlayerArt with a shared placeholder; the
        /// array sizes set how many ids each kind of art can take.
        /// </summary>
        public static Texture2D[] playerHairTexture = new Texture2D[134];
        public static Texture2D[] playerHairAltTexture = new Texture2D[134];
        public static Texture2D[] armorHeadTexture = new Texture2D[193];
        public static Texture2D[] armorBodyTexture = new Texture2D[181];
        public static Texture2D[] femaleBodyTexture = new Texture2D[181];
        public static Texture2D[] armorArmTexture = new Texture2D[181];
        public static Texture2D[] armorLegTexture = new Texture2D[157];
        public static Texture2D[] accHandsOnTexture = new Texture2D[20];
        public static Texture2D[] accHandsOffTexture = new Texture2D[12];
        public static Texture2D[] accBackTexture = new Texture2D[10];
        public static Texture2D[] accFrontTexture = new Texture2D[5];
        public static Texture2D[] accShoesTexture = new Texture2D[9];
        public static Texture2D[] accWaistTexture = new Texture2D[12];
        public static Texture2D[] accShieldTexture = new Texture2D[6];
        public static Texture2D[] accNeckTexture = new Texture2D[9];
        public static Texture2D[] accFaceTexture = new Texture2D[9];
        public static Texture2D[] accBalloonTexture = new Texture2D[5];
        public static Texture2D[] wingsTexture = new Texture2D[47];
        public static Texture2D[] BackPackTexture = new Texture2D[8];
        public static Texture2D[] FlameTexture = new Texture2D[9];
        /// <summary>
        /// One slot per item id.
        /// </summary>
        public static Texture2D[] itemTexture = new Texture2D[Terraria.ID.ItemID.Count];
        public static Texture2D[] itemFlameTexture = new Texture2D[Terraria.ID.ItemID.Count];
        public static Texture2D[] gemTexture = new Texture2D[7];
        public static Texture2D[] extraTexture = new Texture2D[68];
        public static Texture2D[] glowMaskTexture = new Texture2D[214];
        public static Texture2D flyingCarpetTexture;
        public static Texture2D jackHatTexture;
        public static Texture2D pulleyTexture;
        public static Texture2D frozenTexture;
        public static Texture2D iceBarrierTexture;
        public static Texture2D beetleTexture;
        // Blank white placeholders, one per size: no art exists.
        private static Dictionary<Point, Texture2D> placeholders = new Dictionary<Point, Texture2D>();


        /// <summary>
        /// Runs during class initialization, before the constructor and LoadContent.
        /// </summary>
        private static Player[] NewPlayers()
        {
            Player[] players = new Player[256];
            for (int i = 0; i < players.Length; i++)
            {
                players[i] = new Player();
                players[i].whoAmI = i;
            }
            return players;
        }

        private static Dust[] NewDusts()
        {
            Dust[] dusts = new Dust[6000];
            for (int i = 0; i < dusts.Length; i++)
            {
                dusts[i] = new Dust();
            }
            return dusts;
        }

        private static Gore[] NewGores()
        {
            Gore[] gores = new Gore[500];
            for (int i = 0; i < gores.Length; i++)
            {
                gores[i] = new Gore();
            }
            return gores;
        }

        private static Projectile[] NewProjectiles()
        {
            Projectile[] projectiles = new Projectile[1000];
            for (int i = 0; i < projectiles.Length; i++)
            {
                projectiles[i] = new Projectile();
                projectiles[i].whoAmI = i;
            }
            return projectiles;
        }

        // Fills the art DrawPlayer reads with placeholders made for this GraphicsDevice: sheets are 40 x 56 frames
        // stacked, 20 for the player, armor, hair and race sheets.
        private void LoadPlayerArt()
        {
            // The framework's standard sprite effect, bound to this device.
            pixelShader = new SpriteEffect(base.GraphicsDevice);
            // Emptied so that textures cached for an earlier device are not handed out again.
            placeholders.Clear();
            // All 8 x 15 body slots get one shared 40 x 1120 texture, because Placeholder caches
            // by size; writing pixels into one slot's texture would change every slot that shares
            // its size.
            for (int v = 0; v < 8; v++)
            {
                for (int n = 0; n < 15; n++)
                {
                    playerTextures[v, n] = Placeholder(20);
                }
            }
            FillSheets(playerHairTexture, 20);
            FillSheets(playerHairAltTexture, 20);
            FillSheets(armorHeadTexture, 20);
            FillSheets(armorBodyTexture, 20);
            FillSheets(femaleBodyTexture, 20);
            FillSheets(armorArmTexture, 20);
            FillSheets(armorLegTexture, 20);
            // Wings first all get 4-frame sheets, then 34 and 22 are replaced with taller ones,
            // the same counts LoadWings uses.
            FillSheets(wingsTexture, 4);
            wingsTexture[34] = Placeholder(6);
            wingsTexture[22] = Placeholder(7);
            FillSheets(accBalloonTexture, 4);
            FillSheets(accHandsOnTexture, 20);
            FillSheets(accHandsOffTexture, 20);
            FillSheets(accBackTexture, 20);
            FillSheets(accFrontTexture, 20);
            FillSheets(accShoesTexture, 20);
            FillSheets(accWaistTexture, 20);
            FillSheets(accShieldTexture, 20);
            FillSheets(accNeckTexture, 20);
            FillSheets(accFaceTexture, 20);
            FillSheets(BackPackTexture, 20);
            FillSheets(FlameTexture, 20);
            FillSheets(extraTexture, 20);
            FillSheets(glowMaskTexture, 20);
            // Item, item-flame and gem art are single 40 x 56 frames, the height DrawPlayerItemPos
            // halves to 28.
            FillSheets(itemTexture, 1);
            FillSheets(itemFlameTexture, 1);
            FillSheets(gemTexture, 1);
            flyingCarpetTexture = Placeholder(6);
            jackHatTexture = Placeholder(20);
            pulleyTexture = Placeholder(2);
            frozenTexture = Placeholder(1);
            iceBarrierTexture = Placeholder(12);
            beetleTexture = Placeholder(3);
            // Mount art is 2 frames tall, 40 x 112.
            Mount.Texture = Placeholder(2);
            Procs.EmptyTexture = Placeholder(1);
            // Each of these fields gets a new ModSprite wrapping the shared 40 x 1120 placeholder.
            Procs.RaccoonTail = new NTModded.ModSprite(Placeholder(20));
            Procs.RaccoonHead = new NTModded.ModSprite(Placeholder(20));
            Procs.RaccoonEar = new NTModded.ModSprite(Placeholder(20));
            Procs.DemonBackHorn = new NTModded.ModSprite(Placeholder(20));
            Procs.DemonFrontHorn = new NTModded.ModSprite(Placeholder(20));
            Procs.GoblinHead = new NTModded.ModSprite(Placeholder(20));
            Procs.GoblinEars = new NTModded.ModSprite(Placeholder(20));
            Procs.SkeletonHead = new NTModded.ModSprite(Placeholder(20));
            Procs.CatHead = new NTModded.ModSprite(Placeholder(20));
            Procs.CatEars = new NTModded.ModSprite(Placeholder(20));
            // Each array slot gets its own ModSprite, but all of them wrap the same cached
            // texture.
            FillSprites(Procs.CatTails, 20);
            FillSprites(Procs.FoxSprites, 20);
            FillSprites(Procs.BunnySprites, 20);
            FillSprites(Procs.ShieldSprites, 1);
        }

        // A blank white sheet of that many 40 x 56 frames stacked.
        private static Texture2D Placeholder(int frames)
        {
            // Frames stack downward: 20 frames give 40 x 1120, 4 give 40 x 224, 1 gives 40 x 56.
            Point size = new Point(40, 56 * frames);
            Texture2D texture;
            // Returns the cached texture for that size, so every call with the same frame count
            // returns the same object.
            if (!placeholders.TryGetValue(size, out texture))
            {
                // Reaches the device through instance, so this works only once Main has been
                // constructed and its device exists; static field initializers cannot call it.
                texture = new Texture2D(instance.GraphicsDevice, size.X, size.Y);
                Color[] white = new Color[size.X * size.Y];
                Array.Fill(white, Color.White);
                texture.SetData(white);
                placeholders[size] = texture;
            }
            return texture;
        }

        /// <summary>
        /// Every slot receives the same cached texture for the given frame count.
        /// </summary>
        private static void FillSheets(Texture2D[] textures, int frames)
        {
            for (int i = 0; i < textures.Length; i++)
            {
                textures[i] = Placeholder(frames);
            }
        }

        private static void FillSprites(NTModded.ModSprite[] sprites, int frames)
        {
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i] = new NTModded.ModSprite(Placeholder(frames));
            }
        }

        // Art is made on first use: a slot that already holds a texture keeps it.
        private static void LoadSheet(Texture2D[] textures, int i, int frames)
        {
            // After LoadPlayerArt every slot already holds a texture, so this fills only slots
            // that were set back to null; an index outside the array throws.
            if (textures[i] == null)
            {
                textures[i] = Placeholder(frames);
            }
        }

        public void LoadArmorHead(int i)
        {
            LoadSheet(armorHeadTexture, i, 20);
        }

        // A body is the male and the female body and the arms.
        public void LoadArmorBody(int i)
        {
            LoadSheet(armorBodyTexture, i, 20);
            LoadSheet(femaleBodyTexture, i, 20);
            LoadSheet(armorArmTexture, i, 20);
        }

        public void LoadArmorLegs(int i)
        {
            LoadSheet(armorLegTexture, i, 20);
        }

        public void LoadAccHandsOn(int i)
        {
            LoadSheet(accHandsOnTexture, i, 20);
        }

        public void LoadAccHandsOff(int i)
        {
            LoadSheet(accHandsOffTexture, i, 20);
        }

        public void LoadAccBack(int i)
        {
            LoadSheet(accBackTexture, i, 20);
        }

        public void LoadAccFront(int i)
        {
            LoadSheet(accFrontTexture, i, 20);
        }

        public void LoadAccShoes(int i)
        {
            LoadSheet(accShoesTexture, i, 20);
        }

        public void LoadAccWaist(int i)
        {
            LoadSheet(accWaistTexture, i, 20);
        }

        public void LoadAccShield(int i)
        {
            LoadSheet(accShieldTexture, i, 20);
        }

        public void LoadAccNeck(int i)
        {
            LoadSheet(accNeckTexture, i, 20);
        }

        public void LoadAccFace(int i)
        {
            LoadSheet(accFaceTexture, i, 20);
        }

        // Balloons float in 4 frames.
        public void LoadAccBalloon(int i)
        {
            LoadSheet(accBalloonTexture, i, 4);
        }

        // A style has its full hair and the short hair worn under helmets.
        public void LoadHair(int i)
        {
            LoadSheet(playerHairTexture, i, 20);
            LoadSheet(playerHairAltTexture, i, 20);
        }

        // Wings flap in 4 frames; wing 34 has 6, the hover wing 22 has 7.
        public void LoadWings(int i)
        {
            // The sizes come out as 40 x 392 for 22, 40 x 336 for 34 and 40 x 224 otherwise, the
            // same ones LoadPlayerArt asked for, so the cache hands back the textures already
            // made.
            LoadSheet(wingsTexture, i, i == 22 ? 7 : (i == 34 ? 6 : 4));
        }

        public void LoadItemFlames(int i)
        {
            LoadSheet(itemFlameTexture, i, 1);
        }

        // Each channel scaled by its factor.
        public static Color buffColor(Color newColor, float R, float G, float B, float A)
        {
            // Each product is truncated: 200 * 0.5 gives 100, 200 * 0.999 = 199.8 gives 199. The
            // integer Color constructor clamps any result above 255 down to 255.
            return new Color((int)((float)newColor.R * R), (int)((float)newColor.G * G), (int)((float)newColor.B * B), (int)((float)newColor.A * A));
        }

        // A held item is gripped at its near end (X offset 0) with its origin halfway up (Y), either way up.
        public static Vector2 DrawPlayerItemPos(float gravdir, int itemtype)
        {
            // The Y origin is half the item texture's height by integer division: 56 gives 28, an
            // odd height of 15 gives 7.
            return new Vector2(0f, (float)(itemTexture[itemtype].Height / 2));
        }

        // A projectile is drawn as a blank box over its hitbox: no projectile art exists.
        public void DrawProj(int i)
        {
            Projectile proj = projectile[i];
            // World position minus the camera, with gfxOffY added to Y only. Position (500.6,
            // 300.2) with the camera at (488, 200) and no offset gives (12, 100) after truncation.
            Rectangle box = new Rectangle((int)(proj.position.X - screenPosition.X), (int)(proj.position.Y - screenPosition.Y + proj.gfxOffY), proj.width, proj.height);
            // The cached 40 x 56 placeholder is stretched over the hitbox; the caller's batch must
            // be open, as DrawWorld's is.
            spriteBatch.Draw(Placeholder(1), box, Color.White);
        }

        // Characters: the saved list, the character being made and the appearance helpers.
        public static List<Terraria.IO.PlayerFileData> PlayerList = new List<Terraria.IO.PlayerFileData>();
        public static Player PendingPlayer = new Player();
        public UIState _characterSelectMenu = new CharacterSelectMenu();
        public static int selectedPlayer;
        // Every hair style the hair art holds can be chosen.
        public static int maxCharSelectHair = playerHairTexture.Length;
        // Label colours of the mediumcore (1) and hardcore (2) difficulties.
        public static Color mcColor = new Color(125, 150, 255);
        public static Color hcColor = new Color(255, 100, 100);

        public static Color randColor()
        {
            // Next(256) returns 0 to 255 for each channel; alpha is full.
            return new Color(rand.Next(256), rand.Next(256), rand.Next(256));
        }

        // Hue, saturation and lightness, each 0..1, in X, Y and Z.
        public static Vector3 rgbToHsl(Color newColor)
        {
            float r = newColor.R / 255f;
            float g = newColor.G / 255f;
            float b = newColor.B / 255f;
            float max = Math.Max(r, Math.Max(g, b));
            float min = Math.Min(r, Math.Min(g, b));
            // Lightness is the midpoint of the largest and the smallest channel.
            float light = (max + min) / 2f;
            // A grey such as (128, 128, 128) has max equal to min: hue and saturation are 0 and
            // lightness about 0.502, and the divisions below, which would divide by a delta of 0,
            // are not reached.
            if (max == min)
            {
                return new Vector3(0f, 0f, light);
            }
            float delta = max - min;
            // Two formulas keep saturation within 0 to 1 on both sides of mid lightness. Pure red:
            // lightness 0.5 is not above 0.5, so saturation = 1 / (1 + 0) = 1.
            float sat = light > 0.5f ? delta / (2f - max - min) : delta / (max + min);
            float hue;
            if (max == r)
            {
                // Adding 6 when g < b keeps the hue positive: (255, 0, 128) gives (0 - 0.502) / 1
                // + 6 = 5.498, and after the division by 6 below, 0.916.
                hue = (g - b) / delta + (g < b ? 6f : 0f);
            }
            else if (max == g)
            {
                hue = (b - r) / delta + 2f;
            }
            else
            {
                hue = (r - g) / delta + 4f;
            }
            // Dividing by 6 maps the six sectors onto 0 to 1, the hue range hslToRgb takes; pure
            // red comes back as (0, 1, 0.5), which hslToRgb turns into (255, 0, 0) again.
            return new Vector3(hue / 6f, sat, light);
        }

        public static void LoadPlayers()
        {
            // Cleared first, so reloading after ErasePlayer does not duplicate entries.
            PlayerList.Clear();
            string folder = Path.Combine(SavePath, "Players");
            // No Players folder means an empty list; the folder is not created here.
            if (!Directory.Exists(folder))
            {
                return;
            }
            string[] files = Directory.GetFiles(folder, "*.plr");
            // The default string comparer orders by the current culture, unlike the ordinal,
            // case-blind order LoadWorlds uses.
            Array.Sort(files);
            foreach (string file in files)
            {
                // One entry per .plr file, in the sorted order, so PlayerList indexes follow file
                // names.
                PlayerList.Add(Terraria.IO.PlayerFileData.Load(file));
            }
        }

        public static void ErasePlayer(int i)
        {
            // Only the .plr file is deleted; the list is then rebuilt, so each player after index
            // i moves down one place.
            File.Delete(PlayerList[i].Path);
            LoadPlayers();
        }

        // Draws a text item in the title menu's style (four black copies 2 px off, then the text) and
        // hit-tests it as the menu does; true when it was clicked this frame. A negative id makes a
        // label that takes no focus.
        public static bool MenuTextItem(string text, float x, float y, float scale, Color color, int id, ref int hovered)
        {
            // The hit box is estimated from the character count, 10 px per character on each side
            // of x, and 50 px down from y, all times scale. "Play" at x 512, y 200 and scale 1
            // spans 472 to 552 across and 200 to 250 down. A negative id never hovers.
            bool hover = id >= 0 && hasFocus && mouseX > x - text.Length * 10 * scale && mouseX < x + text.Length * 10 * scale && mouseY > y && mouseY < y + 50f * scale;
            if (hover)
            {
                // Written only when hovered, so a caller that sets hovered to -1 before drawing
                // its items ends up with the id under the mouse, or -1 when there is none.
                hovered = id;
            }
            // Unfocused items are dimmed as the menu's items at rest size are.
            int alpha = hover || id < 0 ? 255 : 153;
            // Hovered text turns gold. Otherwise each channel is moved halfway to white and then
            // darkened by 255 - alpha: white at alpha 153 gives 255 - 102 = 153, black gives 127 -
            // 102 = 25. A label, drawn at alpha 255, only gets the halfway step.
            Color fill = hover ? new Color(255, 215, 0) : new Color(Math.Max(0, (color.R + 255) / 2 - (255 - alpha)), Math.Max(0, (color.G + 255) / 2 - (255 - alpha)), Math.Max(0, (color.B + 255) / 2 - (255 - alpha)), alpha);
            // Half the text's unscaled size, used as the draw origin so the text is centred on x.
            Vector2 origin = fontDeathText.MeasureString(text) / 2f;
            // The text's centre goes half its scaled height below y, so at full scale its top edge
            // sits on y.
            Vector2 position = new Vector2(x, y + origin.Y * scale);
            // Passes 0 to 3 draw the black copies at the outline offsets; pass 4 draws the fill on
            // top of them.
            for (int i = 0; i < 5; i++)
            {
                Vector2 offset = new Vector2((i == 0) ? -2 : ((i == 1) ? 2 : 0), (i == 2) ? -2 : ((i == 3) ? 2 : 0));
                // Unhovered items are drawn at 80 percent of scale, the same rest size
                // menuItemScale starts at.
                spriteBatch.DrawString(fontDeathText, text, position + offset, (i == 4) ? fill : new Color(0, 0, 0, alpha), 0f, origin, hover ? scale : scale * 0.8f, SpriteEffects.None, 0f);
            }
            // A click is the button down now while it was up at the last drawn frame, so keeping
            // the button held over an item returns true on one frame, not on every frame.
            return hover && mouseLeftRelease && mouseLeft;
        }

        public static void CritterCages()
        {
            // Nothing moves unless critterCage is set, and Update calls this only inside a world.
            // Each block below runs a small state machine per slot: the frame array is the state,
            // and the counter counts ticks spent in it.
            if (critterCage)
            {
                // Bunny: frame 0 idles, 1 blinks, 2 to 3 play a short loop, 4 to 10 lead to a
                // second idle at 11, whose moves go out to 12 and back or through 13 to 21 and
                // home to 0.
                for (int i = 0; i < cageFrames; i++)
                {
                    if (bunnyCageFrame[i] == 0)
                    {
                        bunnyCageFrameCounter[i] += 1;
                        // The limit is drawn again every tick, so the wait ends on the first tick
                        // the counter beats a fresh draw of 30 to 899: never before tick 31, and
                        // certainly by tick 900.
                        if (bunnyCageFrameCounter[i] > rand.Next(30, 900))
                        {
                            // Two expiries in three pick a move; the third only resets the counter
                            // and idles again.
                            if (rand.Next(3) != 0)
                            {
                                // Choice 0 (1 in 7) starts the 4 to 10 run, 1 or 2 (2 in 7) the 2
                                // to 3 loop, and 3 to 6 (4 in 7) the blink.
                                int choice = rand.Next(7);
                                if (choice == 0)
                                {
                                    bunnyCageFrame[i] = 4;
                                }
                                else if (choice <= 2)
                                {
                                    bunnyCageFrame[i] = 2;
                                }
                                else
                                {
                                    bunnyCageFrame[i] = 1;
                                }
                            }
                            // Reset whether or not a move was chosen, so the next wait starts from
                            // 0.
                            bunnyCageFrameCounter[i] = 0;
                        }
                    }
                    else if (bunnyCageFrame[i] == 1)
                    {
                        bunnyCageFrameCounter[i] += 1;
                        // The single blink frame is held until the counter reaches 10,
                        // then the bunny returns to idle.
                        if (bunnyCageFrameCounter[i] >= 10)
                        {
                            bunnyCageFrameCounter[i] = 0;
                            bunnyCageFrame[i] = 0;
                        }
                    }
                    else if (bunnyCageFrame[i] >= 2 && bunnyCageFrame[i] <= 3)
                    {
                        bunnyCageFrameCounter[i] += 1;
                        // Frames 2 and 3 each stay up for 10 ticks. Stepping past 3 ends
                        // the loop back at idle on the same tick.
                        if (bunnyCageFrameCounter[i] >= 10)
                        {
                            bunnyCageFrameCounter[i] = 0;
                            bunnyCageFrame[i]++;
                        }
                        if (bunnyCageFrame[i] > 3)
                        {
                            bunnyCageFrame[i] = 0;
                        }
                    }
                    else if (bunnyCageFrame[i] >= 4 && bunnyCageFrame[i] <= 10)
                    {
                        bunnyCageFrameCounter[i] += 1;
                        // Five ticks per frame; stepping on from 10 lands on 11, the second idle.
                        if (bunnyCageFrameCounter[i] >= 5)
                        {
                            bunnyCageFrameCounter[i] = 0;
                            bunnyCageFrame[i]++;
                        }
                    }
                    else if (bunnyCageFrame[i] == 11)
                    {
                        bunnyCageFrameCounter[i] += 1;
                        // The same freshly drawn 30 to 899 wait as frame 0, with the same
                        // one-in-three chance of staying put.
                        if (bunnyCageFrameCounter[i] > rand.Next(30, 900))
                        {
                            if (rand.Next(3) != 0)
                            {
                                // One draw in seven sends the bunny to frame 13. The other six
                                // go to frame 12, which returns to 11 after 10 ticks.
                                if (rand.Next(7) == 0)
                                {
                                    bunnyCageFrame[i] = 13;
                                }
                                else
                                {
                                    bunnyCageFrame[i] = 12;
                                }
                            }
                            bunnyCageFrameCounter[i] = 0;
                        }
                    }
                    else if (bunnyCageFrame[i] == 12)
                    {
                        bunnyCageFrameCounter[i] += 1;
                        if (bunnyCageFrameCounter[i] >= 10)
                        {
                            bunnyCageFrameCounter[i] = 0;
                            bunnyCageFrame[i] = 11;
                        }
                    }
                    else if (bunnyCageFrame[i] >= 13)
                    {
                        // Five ticks per frame through 13 to 21; the frame after 21 is set
                        // straight to 0, ending the round.
                        bunnyCageFrameCounter[i] += 1;
                        if (bunnyCageFrameCounter[i] >= 5)
                        {
                            bunnyCageFrameCounter[i] = 0;
                            bunnyCageFrame[i]++;
                        }
                        if (bunnyCageFrame[i] > 21)
                        {
                            bunnyCageFrame[i] = 0;
                        }
                    }
                }
                // Squirrel: the bunny's idle-and-move scheme with its own frames: idle at 0, a
                // second idle at 9 reached through 4 to 8, and a run 13 to 17 back to 0.
                for (int i = 0; i < cageFrames; i++)
                {
                    if (squirrelCageFrame[i] == 0)
                    {
                        squirrelCageFrameCounter[i] += 1;
                        if (squirrelCageFrameCounter[i] > rand.Next(30, 900))
                        {
                            if (rand.Next(3) != 0)
                            {
                                // Split as the bunny's is: 1 in 7 to 4, 2 in 7 to 2, 4 in 7 to 1.
                                int choice = rand.Next(7);
                                if (choice == 0)
                                {
                                    squirrelCageFrame[i] = 4;
                                }
                                else if (choice <= 2)
                                {
                                    squirrelCageFrame[i] = 2;
                                }
                                else
                                {
                                    squirrelCageFrame[i] = 1;
                                }
                            }
                            squirrelCageFrameCounter[i] = 0;
                        }
                    }
                    else if (squirrelCageFrame[i] == 1)
                    {
                        squirrelCageFrameCounter[i] += 1;
                        if (squirrelCageFrameCounter[i] >= 10)
                        {
                            squirrelCageFrameCounter[i] = 0;
                            squirrelCageFrame[i] = 0;
                        }
                    }
                    else if (squirrelCageFrame[i] >= 2 && squirrelCageFrame[i] <= 3)
                    {
                        squirrelCageFrameCounter[i] += 1;
                        // Five ticks a frame here, half the bunny's; past 3, one time in 5 the
                        // loop ends at 0 and otherwise 2 to 3 play again.
                        if (squirrelCageFrameCounter[i] >= 5)
                        {
                            squirrelCageFrameCounter[i] = 0;
                            squirrelCageFrame[i]++;
                        }
                        if (squirrelCageFrame[i] > 3)
                        {
                            if (rand.Next(5) == 0)
                            {
                                squirrelCageFrame[i] = 0;
                            }
                            else
                            {
                                squirrelCageFrame[i] = 2;
                            }
                        }
                    }
                    else if (squirrelCageFrame[i] >= 4 && squirrelCageFrame[i] <= 8)
                    {
                        // Five ticks per frame; stepping on from 8 lands on 9.
                        squirrelCageFrameCounter[i] += 1;
                        if (squirrelCageFrameCounter[i] >= 5)
                        {
                            squirrelCageFrameCounter[i] = 0;
                            squirrelCageFrame[i]++;
                        }
                    }
                    else if (squirrelCageFrame[i] == 9)
                    {
                        squirrelCageFrameCounter[i] += 1;
                        if (squirrelCageFrameCounter[i] > rand.Next(30, 900))
                        {
                            if (rand.Next(3) != 0)
                            {
                                // From the second idle: 1 in 7 to 13, 2 in 7 to the 11 to 12 loop,
                                // 4 in 7 to the single frame 10.
                                int choice = rand.Next(7);
                                if (choice == 0)
                                {
                                    squirrelCageFrame[i] = 13;
                                }
                                else if (choice <= 2)
                                {
                                    squirrelCageFrame[i] = 11;
                                }
                                else
                                {
                                    squirrelCageFrame[i] = 10;
                                }
                            }
                            squirrelCageFrameCounter[i] = 0;
                        }
                    }
                    else if (squirrelCageFrame[i] == 10)
                    {
                        // Held 10 ticks, then back to 9.
                        squirrelCageFrameCounter[i] += 1;
                        if (squirrelCageFrameCounter[i] >= 10)
                        {
                            squirrelCageFrameCounter[i] = 0;
                            squirrelCageFrame[i] = 9;
                        }
                    }
                    else if (squirrelCageFrame[i] == 11 || squirrelCageFrame[i] == 12)
                    {
                        squirrelCageFrameCounter[i] += 1;
                        // The counter is reset only inside this test, after the wrap. Past 12,
                        // four times in 5 the loop repeats from 11 and once in 5 it rests at 9.
                        if (squirrelCageFrameCounter[i] >= 5)
                        {
                            squirrelCageFrame[i]++;
                            if (squirrelCageFrame[i] > 12)
                            {
                                if (rand.Next(5) != 0)
                                {
                                    squirrelCageFrame[i] = 11;
                                }
                                else
                                {
                                    squirrelCageFrame[i] = 9;
                                }
                            }
                            squirrelCageFrameCounter[i] = 0;
                        }
                    }
                    else if (squirrelCageFrame[i] >= 13)
                    {
                        squirrelCageFrameCounter[i] += 1;
                        if (squirrelCageFrameCounter[i] >= 5)
                        {
                            squirrelCageFrameCounter[i] = 0;
                            squirrelCageFrame[i]++;
                        }
                        // Past 17 the squirrel is back at its first idle, 0.
                        if (squirrelCageFrame[i] > 17)
                        {
                            squirrelCageFrame[i] = 0;
                        }
                    }
                }
                // The orange squirrel runs the same logic as the squirrel above on its own pair of
                // arrays.
                for (int i = 0; i < cageFrames; i++)
                {
                    if (squirrelCageFrameOrange[i] == 0)
                    {
                        squirrelCageFrameCounterOrange[i] += 1;
                        if (squirrelCageFrameCounterOrange[i] > rand.Next(30, 900))
                        {
                            if (rand.Next(3) != 0)
                            {
                                int choice = rand.Next(7);
                                if (choice == 0)
                                {
                                    squirrelCageFrameOrange[i] = 4;
                                }
                                else if (choice <= 2)
                                {
                                    squirrelCageFrameOrange[i] = 2;
                                }
                                else
                                {
                                    squirrelCageFrameOrange[i] = 1;
                                }
                            }
                            squirrelCageFrameCounterOrange[i] = 0;
                        }
                    }
                    else if (squirrelCageFrameOrange[i] == 1)
                    {
                        squirrelCageFrameCounterOrange[i] += 1;
                        if (squirrelCageFrameCounterOrange[i] >= 10)
                        {
                            squirrelCageFrameCounterOrange[i] = 0;
                            squirrelCageFrameOrange[i] = 0;
                        }
                    }
                    else if (squirrelCageFrameOrange[i] >= 2 && squirrelCageFrameOrange[i] <= 3)
                    {
                        squirrelCageFrameCounterOrange[i] += 1;
                        if (squirrelCageFrameCounterOrange[i] >= 5)
                        {
                            squirrelCageFrameCounterOrange[i] = 0;
                            squirrelCageFrameOrange[i]++;
                        }
                        if (squirrelCageFrameOrange[i] > 3)
                        {
                            if (rand.Next(5) == 0)
                            {
                                squirrelCageFrameOrange[i] = 0;
                            }
                            else
                            {
                                squirrelCageFrameOrange[i] = 2;
                            }
                        }
                    }
                    else if (squirrelCageFrameOrange[i] >= 4 && squirrelCageFrameOrange[i] <= 8)
                    {
                        squirrelCageFrameCounterOrange[i] += 1;
                        if (squirrelCageFrameCounterOrange[i] >= 5)
                        {
                            squirrelCageFrameCounterOrange[i] = 0;
                            squirrelCageFrameOrange[i]++;
                        }
                    }
                    else if (squirrelCageFrameOrange[i] == 9)
                    {
                        squirrelCageFrameCounterOrange[i] += 1;
                        if (squirrelCageFrameCounterOrange[i] > rand.Next(30, 900))
                        {
                            if (rand.Next(3) != 0)
                            {
                                int choice = rand.Next(7);
                                if (choice == 0)
                                {
                                    squirrelCageFrameOrange[i] = 13;
                                }
                                else if (choice <= 2)
                                {
                                    squirrelCageFrameOrange[i] = 11;
                                }
                                else
                                {
                                    squirrelCageFrameOrange[i] = 10;
                                }
                            }
                            squirrelCageFrameCounterOrange[i] = 0;
                        }
                    }
                    else if (squirrelCageFrameOrange[i] == 10)
                    {
                        squirrelCageFrameCounterOrange[i] += 1;
                        if (squirrelCageFrameCounterOrange[i] >= 10)
                        {
                            squirrelCageFrameCounterOrange[i] = 0;
                            squirrelCageFrameOrange[i] = 9;
                        }
                    }
                    else if (squirrelCageFrameOrange[i] == 11 || squirrelCageFrameOrange[i] == 12)
                    {
                        squirrelCageFrameCounterOrange[i] += 1;
                        if (squirrelCageFrameCounterOrange[i] >= 5)
                        {
                            squirrelCageFrameOrange[i]++;
                            if (squirrelCageFrameOrange[i] > 12)
                            {
                                if (rand.Next(5) != 0)
                                {
                                    squirrelCageFrameOrange[i] = 11;
                                }
                                else
                                {
                                    squirrelCageFrameOrange[i] = 9;
                                }
                            }
                            squirrelCageFrameCounterOrange[i] = 0;
                        }
                    }
                    else if (squirrelCageFrameOrange[i] >= 13)
                    {
                        squirrelCageFrameCounterOrange[i] += 1;
                        if (squirrelCageFrameCounterOrange[i] >= 5)
                        {
                            squirrelCageFrameCounterOrange[i] = 0;
                            squirrelCageFrameOrange[i]++;
                        }
                        if (squirrelCageFrameOrange[i] > 17)
                        {
                            squirrelCageFrameOrange[i] = 0;
                        }
                    }
                }
                // Mallard: 0 and 4 are two idle poses sharing one branch; 1 to 3 loop, 5 to 11
                // cross to a second set (12 and 16 idle, 13 to 15 loop), and 17 to 23 return to 0.
                for (int i = 0; i < cageFrames; i++)
                {
                    if (mallardCageFrame[i] == 0 || mallardCageFrame[i] == 4)
                    {
                        mallardCageFrameCounter[i] += 1;
                        // The wait is a fresh draw of 45 to 2699 each tick, so it lasts at least
                        // 46 ticks.
                        if (mallardCageFrameCounter[i] > rand.Next(45, 2700))
                        {
                            // From 0, two expiries in 3 move; from 4 only one in 5 does.
                            if (mallardCageFrame[i] == 0 && rand.Next(3) != 0 || mallardCageFrame[i] == 4 && rand.Next(5) == 0)
                            {
                                // 1 in 6 to 5; else 1 in 3 swaps between 0 and 4; else the 1 to 3
                                // loop, which can therefore start from pose 4 as well as 0.
                                if (rand.Next(6) == 0)
                                {
                                    mallardCageFrame[i] = 5;
                                }
                                else if (rand.Next(3) == 0)
                                {
                                    if (mallardCageFrame[i] == 4)
                                    {
                                        mallardCageFrame[i] = 0;
                                    }
                                    else
                                    {
                                        mallardCageFrame[i] = 4;
                                    }
                                }
                                else
                                {
                                    mallardCageFrame[i] = 1;
                                }
                            }
                            mallardCageFrameCounter[i] = 0;
                        }
                    }
                    else if (mallardCageFrame[i] >= 1 && mallardCageFrame[i] <= 3)
                    {
                        mallardCageFrameCounter[i] += 1;
                        // Past 3, one time in 5 the mallard returns to 0 and otherwise loops from
                        // 1.
                        if (mallardCageFrameCounter[i] >= 5)
                        {
                            mallardCageFrameCounter[i] = 0;
                            mallardCageFrame[i]++;
                        }
                        if (mallardCageFrame[i] > 3)
                        {
                            if (rand.Next(5) == 0)
                            {
                                mallardCageFrame[i] = 0;
                            }
                            else
                            {
                                mallardCageFrame[i] = 1;
                            }
                        }
                    }
                    else if (mallardCageFrame[i] >= 5 && mallardCageFrame[i] <= 11)
                    {
                        // Five ticks a frame; stepping on from 11 lands on 12, the second set's
                        // idle.
                        mallardCageFrameCounter[i] += 1;
                        if (mallardCageFrameCounter[i] >= 5)
                        {
                            mallardCageFrameCounter[i] = 0;
                            mallardCageFrame[i]++;
                        }
                    }
                    else if (mallardCageFrame[i] == 12 || mallardCageFrame[i] == 16)
                    {
                        mallardCageFrameCounter[i] += 1;
                        if (mallardCageFrameCounter[i] > rand.Next(45, 2700))
                        {
                            // Mirrors the 0 and 4 branch with 12 and 16 as the two poses, 17 as
                            // the way out and 13 as the start of the loop.
                            if (mallardCageFrame[i] == 12 && rand.Next(3) != 0 || mallardCageFrame[i] == 16 && rand.Next(5) == 0)
                            {
                                if (rand.Next(6) == 0)
                                {
                                    mallardCageFrame[i] = 17;
                                }
                                else if (rand.Next(3) == 0)
                                {
                                    if (mallardCageFrame[i] == 16)
                                    {
                                        mallardCageFrame[i] = 12;
                                    }
                                    else
                                    {
                                        mallardCageFrame[i] = 16;
                                    }
                                }
                                else
                                {
                                    mallardCageFrame[i] = 13;
                                }
                            }
                            mallardCageFrameCounter[i] = 0;
                        }
                    }
                    else if (mallardCageFrame[i] >= 13 && mallardCageFrame[i] <= 15)
                    {
                        mallardCageFrameCounter[i] += 1;
                        // Past 15 the odds are the other way round from the first set: four in 5
                        // return to 12 and one in 5 repeats from 13.
                        if (mallardCageFrameCounter[i] >= 5)
                        {
                            mallardCageFrame[i]++;
                            if (mallardCageFrame[i] > 15)
                            {
                                if (rand.Next(5) != 0)
                                {
                                    mallardCageFrame[i] = 12;
                                }
                                else
                                {
                                    mallardCageFrame[i] = 13;
                                }
                            }
                            mallardCageFrameCounter[i] = 0;
                        }
                    }
                    else if (mallardCageFrame[i] >= 17)
                    {
                        mallardCageFrameCounter[i] += 1;
                        if (mallardCageFrameCounter[i] >= 5)
                        {
                            mallardCageFrameCounter[i] = 0;
                            mallardCageFrame[i]++;
                        }
                        // Past 23 the mallard is back at 0.
                        if (mallardCageFrame[i] > 23)
                        {
                            mallardCageFrame[i] = 0;
                        }
                    }
                }
                // The duck runs the mallard's logic unchanged on its own arrays.
                for (int i = 0; i < cageFrames; i++)
                {
                    if (duckCageFrame[i] == 0 || duckCageFrame[i] == 4)
                    {
                        duckCageFrameCounter[i] += 1;
                        if (duckCageFrameCounter[i] > rand.Next(45, 2700))
                        {
                            if (duckCageFrame[i] == 0 && rand.Next(3) != 0 || duckCageFrame[i] == 4 && rand.Next(5) == 0)
                            {
                                if (rand.Next(6) == 0)
                                {
                                    duckCageFrame[i] = 5;
                                }
                                else if (rand.Next(3) == 0)
                                {
                                    if (duckCageFrame[i] == 4)
                                    {
                                        duckCageFrame[i] = 0;
                                    }
                                    else
                                    {
                                        duckCageFrame[i] = 4;
                                    }
                                }
                                else
                                {
                                    duckCageFrame[i] = 1;
                                }
                            }
                            duckCageFrameCounter[i] = 0;
                        }
                    }
                    else if (duckCageFrame[i] >= 1 && duckCageFrame[i] <= 3)
                    {
                        duckCageFrameCounter[i] += 1;
                        if (duckCageFrameCounter[i] >= 5)
                        {
                            duckCageFrameCounter[i] = 0;
                            duckCageFrame[i]++;
                        }
                        if (duckCageFrame[i] > 3)
                        {
                            if (rand.Next(5) == 0)
                            {
                                duckCageFrame[i] = 0;
                            }
                            else
                            {
                                duckCageFrame[i] = 1;
                            }
                        }
                    }
                    else if (duckCageFrame[i] >= 5 && duckCageFrame[i] <= 11)
                    {
                        duckCageFrameCounter[i] += 1;
                        if (duckCageFrameCounter[i] >= 5)
                        {
                            duckCageFrameCounter[i] = 0;
                            duckCageFrame[i]++;
                        }
                    }
                    else if (duckCageFrame[i] == 12 || duckCageFrame[i] == 16)
                    {
                        duckCageFrameCounter[i] += 1;
                        if (duckCageFrameCounter[i] > rand.Next(45, 2700))
                        {
                            if (duckCageFrame[i] == 12 && rand.Next(3) != 0 || duckCageFrame[i] == 16 && rand.Next(5) == 0)
                            {
                                if (rand.Next(6) == 0)
                                {
                                    duckCageFrame[i] = 17;
                                }
                                else if (rand.Next(3) == 0)
                                {
                                    if (duckCageFrame[i] == 16)
                                    {
                                        duckCageFrame[i] = 12;
                                    }
                                    else
                                    {
                                        duckCageFrame[i] = 16;
                                    }
                                }
                                else
                                {
                                    duckCageFrame[i] = 13;
                                }
                            }
                            duckCageFrameCounter[i] = 0;
                        }
                    }
                    else if (duckCageFrame[i] >= 13 && duckCageFrame[i] <= 15)
                    {
                        duckCageFrameCounter[i] += 1;
                        if (duckCageFrameCounter[i] >= 5)
                        {
                            duckCageFrame[i]++;
                            if (duckCageFrame[i] > 15)
                            {
                                if (rand.Next(5) != 0)
                                {
                                    duckCageFrame[i] = 12;
                                }
                                else
                                {
                                    duckCageFrame[i] = 13;
                                }
                            }
                            duckCageFrameCounter[i] = 0;
                        }
                    }
                    else if (duckCageFrame[i] >= 17)
                    {
                        duckCageFrameCounter[i] += 1;
                        if (duckCageFrameCounter[i] >= 5)
                        {
                            duckCageFrameCounter[i] = 0;
                            duckCageFrame[i]++;
                        }
                        if (duckCageFrame[i] > 23)
                        {
                            duckCageFrame[i] = 0;
                        }
                    }
                }
                // Bird: 0 idles, 1 is a long rest, 2 to 5 lead to a perch at 6, and 11 to 13 lead
                // to 14, a second perch with a blink at 15.
                for (int i = 0; i < cageFrames; i++)
                {
                    if (birdCageFrame[i] == 0)
                    {
                        birdCageFrameCounter[i] += 1;
                        // A 30 to 2699 wait drawn anew each tick; of the two in 3 expiries that
                        // move, two in 3 start 2 to 5 and one in 3 rests at 1.
                        if (birdCageFrameCounter[i] > rand.Next(30, 2700))
                        {
                            if (rand.Next(3) != 0)
                            {
                                if (rand.Next(3) != 0)
                                {
                                    birdCageFrame[i] = 2;
                                }
                                else
                                {
                                    birdCageFrame[i] = 1;
                                }
                            }
                            birdCageFrameCounter[i] = 0;
                        }
                    }
                    else if (birdCageFrame[i] == 1)
                    {
                        birdCageFrameCounter[i] += 1;
                        // Both tests must pass: the counter must beat a draw of 900 to 17999, and
                        // then only one tick in 3 ends the rest, so it lasts at least 901 ticks.
                        if (birdCageFrameCounter[i] > rand.Next(900, 18000) && rand.Next(3) == 0)
                        {
                            birdCageFrameCounter[i] = 0;
                            birdCageFrame[i] = 0;
                        }
                    }
                    else if (birdCageFrame[i] >= 2 && birdCageFrame[i] <= 5)
                    {
                        birdCageFrameCounter[i] += 1;
                        // Frames advance every 5 ticks; stepping on from 5 lands on the perch at
                        // 6.
                        if (birdCageFrameCounter[i] >= 5)
                        {
                            birdCageFrameCounter[i] = 0;
                            // While the bird steps through 2 to 5, leaving frame 3 jumps to
                            // frame 13 one time in 3 instead of going on to 4. That sends it
                            // into the later range without playing 4 and 5.
                            if (birdCageFrame[i] == 3 && rand.Next(3) == 0)
                            {
                                birdCageFrame[i] = 13;
                            }
                            else
                            {
                                birdCageFrame[i]++;
                            }
                        }
                    }
                    else if (birdCageFrame[i] == 6)
                    {
                        birdCageFrameCounter[i] += 1;
                        // Of the two in 3 moves, 1 in 6 starts 7 to 10 and, failing that, 1 in 6
                        // starts 11; otherwise the bird stays at 6 with a fresh counter.
                        if (birdCageFrameCounter[i] > rand.Next(45, 2700))
                        {
                            if (rand.Next(3) != 0)
                            {
                                if (rand.Next(6) == 0)
                                {
                                    birdCageFrame[i] = 7;
                                }
                                else if (rand.Next(6) == 0)
                                {
                                    birdCageFrame[i] = 11;
                                }
                            }
                            birdCageFrameCounter[i] = 0;
                        }
                    }
                    else if (birdCageFrame[i] >= 7 && birdCageFrame[i] <= 10)
                    {
                        birdCageFrameCounter[i] += 1;
                        // Past 10 the bird is back at 0.
                        if (birdCageFrameCounter[i] >= 5)
                        {
                            birdCageFrame[i]++;
                            if (birdCageFrame[i] > 10)
                            {
                                birdCageFrame[i] = 0;
                            }
                            birdCageFrameCounter[i] = 0;
                        }
                    }
                    else if (birdCageFrame[i] >= 11 && birdCageFrame[i] <= 13)
                    {
                        birdCageFrameCounter[i] += 1;
                        // Stepping on from 13 lands on 14, the same frame reached by the jump from
                        // 3 to 13.
                        if (birdCageFrameCounter[i] >= 5)
                        {
                            birdCageFrame[i]++;
                            birdCageFrameCounter[i] = 0;
                        }
                    }
                    else if (birdCageFrame[i] == 14)
                    {
                        birdCageFrameCounter[i] += 1;
                        // Every expiry moves: 1 in 20 to 16, then 1 in 20 to 4 (which plays 4 and
                        // 5 and perches at 6), otherwise the blink at 15. The wait here is a short
                        // draw of 5 to 599.
                        if (birdCageFrameCounter[i] > rand.Next(5, 600))
                        {
                            if (rand.Next(20) == 0)
                            {
                                birdCageFrame[i] = 16;
                            }
                            else if (rand.Next(20) == 0)
                            {
                                birdCageFrame[i] = 4;
                            }
                            else
                            {
                                birdCageFrame[i] = 15;
                            }
                            birdCageFrameCounter[i] = 0;
                        }
                    }
                    else if (birdCageFrame[i] == 15)
                    {
                        birdCageFrameCounter[i] += 1;
                        // Held 10 ticks, then back to 14.
                        if (birdCageFrameCounter[i] >= 10)
                        {
                            birdCageFrameCounter[i] = 0;
                            birdCageFrame[i] = 14;
                        }
                    }
                    else if (birdCageFrame[i] >= 16 && birdCageFrame[i] <= 18)
                    {
                        birdCageFrameCounter[i] += 1;
                        // Past 18 the bird is back at 0.
                        if (birdCageFrameCounter[i] >= 5)
                        {
                            birdCageFrame[i]++;
                            if (birdCageFrame[i] > 18)
                            {
                                birdCageFrame[i] = 0;
                            }
                            birdCageFrameCounter[i] = 0;
                        }
                    }
                }
                // The blue bird repeats the bird's logic on its own arrays.
                for (int i = 0; i < cageFrames; i++)
                {
                    if (blueBirdCageFrame[i] == 0)
                    {
                        blueBirdCageFrameCounter[i] += 1;
                        if (blueBirdCageFrameCounter[i] > rand.Next(30, 2700))
                        {
                            if (rand.Next(3) != 0)
                            {
                                if (rand.Next(3) != 0)
                                {
                                    blueBirdCageFrame[i] = 2;
                                }
                                else
                                {
                                    blueBirdCageFrame[i] = 1;
                                }
                            }
                            blueBirdCageFrameCounter[i] = 0;
                        }
                    }
                    else if (blueBirdCageFrame[i] == 1)
                    {
                        blueBirdCageFrameCounter[i] += 1;
                        if (blueBirdCageFrameCounter[i] > rand.Next(900, 18000) && rand.Next(3) == 0)
                        {
                            blueBirdCageFrameCounter[i] = 0;
                            blueBirdCageFrame[i] = 0;
                        }
                    }
                    else if (blueBirdCageFrame[i] >= 2 && blueBirdCageFrame[i] <= 5)
                    {
                        blueBirdCageFrameCounter[i] += 1;
                        if (blueBirdCageFrameCounter[i] >= 5)
                        {
                            blueBirdCageFrameCounter[i] = 0;
                            if (blueBirdCageFrame[i] == 3 && rand.Next(3) == 0)
                            {
                                blueBirdCageFrame[i] = 13;
                            }
                            else
                            {
                                blueBirdCageFrame[i]++;
                            }
                        }
                    }
                    else if (blueBirdCageFrame[i] == 6)
                    {
                        blueBirdCageFrameCounter[i] += 1;
                        if (blueBirdCageFrameCounter[i] > rand.Next(45, 2700))
                        {
                            if (rand.Next(3) != 0)
                            {
                                if (rand.Next(6) == 0)
                                {
                                    blueBirdCageFrame[i] = 7;
                                }
                                else if (rand.Next(6) == 0)
                                {
                                    blueBirdCageFrame[i] = 11;
                                }
                            }
                            blueBirdCageFrameCounter[i] = 0;
                        }
                    }
                    else if (blueBirdCageFrame[i] >= 7 && blueBirdCageFrame[i] <= 10)
                    {
                        blueBirdCageFrameCounter[i] += 1;
                        if (blueBirdCageFrameCounter[i] >= 5)
                        {
                            blueBirdCageFrame[i]++;
                            if (blueBirdCageFrame[i] > 10)
                            {
                                blueBirdCageFrame[i] = 0;
                            }
                            blueBirdCageFrameCounter[i] = 0;
                        }
                    }
                    else if (blueBirdCageFrame[i] >= 11 && blueBirdCageFrame[i] <= 13)
                    {
                        blueBirdCageFrameCounter[i] += 1;
                        if (blueBirdCageFrameCounter[i] >= 5)
                        {
                            blueBirdCageFrame[i]++;
                            blueBirdCageFrameCounter[i] = 0;
                        }
                    }
                    else if (blueBirdCageFrame[i] == 14)
                    {
                        blueBirdCageFrameCounter[i] += 1;
                        if (blueBirdCageFrameCounter[i] > rand.Next(5, 600))
                        {
                            if (rand.Next(20) == 0)
                            {
                                blueBirdCageFrame[i] = 16;
                            }
                            else if (rand.Next(20) == 0)
                            {
                                blueBirdCageFrame[i] = 4;
                            }
                            else
                            {
                                blueBirdCageFrame[i] = 15;
                            }
                            blueBirdCageFrameCounter[i] = 0;
                        }
                    }
                    else if (blueBirdCageFrame[i] == 15)
                    {
                        blueBirdCageFrameCounter[i] += 1;
                        if (blueBirdCageFrameCounter[i] >= 10)
                        {
                            blueBirdCageFrameCounter[i] = 0;
                            blueBirdCageFrame[i] = 14;
                        }
                    }
                    else if (blueBirdCageFrame[i] >= 16 && blueBirdCageFrame[i] <= 18)
                    {
                        blueBirdCageFrameCounter[i] += 1;
                        if (blueBirdCageFrameCounter[i] >= 5)
                        {
                            blueBirdCageFrame[i]++;
                            if (blueBirdCageFrame[i] > 18)
                            {
                                blueBirdCageFrame[i] = 0;
                            }
                            blueBirdCageFrameCounter[i] = 0;
                        }
                    }
                }
                // The red bird repeats it again on its own arrays.
                for (int i = 0; i < cageFrames; i++)
                {
                    if (redBirdCageFrame[i] == 0)
                    {
                        redBirdCageFrameCounter[i] += 1;
                        if (redBirdCageFrameCounter[i] > rand.Next(30, 2700))
                        {
                            if (rand.Next(3) != 0)
                            {
                                if (rand.Next(3) != 0)
                                {
                                    redBirdCageFrame[i] = 2;
                                }
                                else
                                {
                                    redBirdCageFrame[i] = 1;
                                }
                            }
                            redBirdCageFrameCounter[i] = 0;
                        }
                    }
                    else if (redBirdCageFrame[i] == 1)
                    {
                        redBirdCageFrameCounter[i] += 1;
                        if (redBirdCageFrameCounter[i] > rand.Next(900, 18000) && rand.Next(3) == 0)
                        {
                            redBirdCageFrameCounter[i] = 0;
                            redBirdCageFrame[i] = 0;
                        }
                    }
                    else if (redBirdCageFrame[i] >= 2 && redBirdCageFrame[i] <= 5)
                    {
                        redBirdCageFrameCounter[i] += 1;
                        if (redBirdCageFrameCounter[i] >= 5)
                        {
                            redBirdCageFrameCounter[i] = 0;
                            if (redBirdCageFrame[i] == 3 && rand.Next(3) == 0)
                            {
                                redBirdCageFrame[i] = 13;
                            }
                            else
                            {
                                redBirdCageFrame[i]++;
                            }
                        }
                    }
                    else if (redBirdCageFrame[i] == 6)
                    {
                        redBirdCageFrameCounter[i] += 1;
                        if (redBirdCageFrameCounter[i] > rand.Next(45, 2700))
                        {
                            if (rand.Next(3) != 0)
                            {
                                if (rand.Next(6) == 0)
                                {
                                    redBirdCageFrame[i] = 7;
                                }
                                else if (rand.Next(6) == 0)
                                {
                                    redBirdCageFrame[i] = 11;
                                }
                            }
                            redBirdCageFrameCounter[i] = 0;
                        }
                    }
                    else if (redBirdCageFrame[i] >= 7 && redBirdCageFrame[i] <= 10)
                    {
                        redBirdCageFrameCounter[i] += 1;
                        if (redBirdCageFrameCounter[i] >= 5)
                        {
                            redBirdCageFrame[i]++;
                            if (redBirdCageFrame[i] > 10)
                            {
                                redBirdCageFrame[i] = 0;
                            }
                            redBirdCageFrameCounter[i] = 0;
                        }
                    }
                    else if (redBirdCageFrame[i] >= 11 && redBirdCageFrame[i] <= 13)
                    {
                        redBirdCageFrameCounter[i] += 1;
                        if (redBirdCageFrameCounter[i] >= 5)
                        {
                            redBirdCageFrame[i]++;
                            redBirdCageFrameCounter[i] = 0;
                        }
                    }
                    else if (redBirdCageFrame[i] == 14)
                    {
                        redBirdCageFrameCounter[i] += 1;
                        if (redBirdCageFrameCounter[i] > rand.Next(5, 600))
                        {
                            if (rand.Next(20) == 0)
                            {
                                redBirdCageFrame[i] = 16;
                            }
                            else if (rand.Next(20) == 0)
                            {
                                redBirdCageFrame[i] = 4;
                            }
                            else
                            {
                                redBirdCageFrame[i] = 15;
                            }
                            redBirdCageFrameCounter[i] = 0;
                        }
                    }
                    else if (redBirdCageFrame[i] == 15)
                    {
                        redBirdCageFrameCounter[i] += 1;
                        if (redBirdCageFrameCounter[i] >= 10)
                        {
                            redBirdCageFrameCounter[i] = 0;
                            redBirdCageFrame[i] = 14;
                        }
                    }
                    else if (redBirdCageFrame[i] >= 16 && redBirdCageFrame[i] <= 18)
                    {
                        redBirdCageFrameCounter[i] += 1;
                        if (redBirdCageFrameCounter[i] >= 5)
                        {
                            redBirdCageFrame[i]++;
                            if (redBirdCageFrame[i] > 18)
                            {
                                redBirdCageFrame[i] = 0;
                            }
                            redBirdCageFrameCounter[i] = 0;
                        }
                    }
                }
                // Scorpions come in two variants, indexed by k, each with 47 slots. 0 and 7 are
                // idle frames, 3 and 4 a second resting pair, and 11 a third idle.
                for (int k = 0; k < 2; k++)
                {
                    for (int i = 0; i < cageFrames; i++)
                    {
                        if (scorpionCageFrame[k, i] == 0 || scorpionCageFrame[k, i] == 7)
                        {
                            scorpionCageFrameCounter[k, i] += 1;
                            // A fresh draw of 30 to 3599 each tick; at 7 every expiry returns to
                            // 0.
                            if (scorpionCageFrameCounter[k, i] > rand.Next(30, 3600))
                            {
                                if (scorpionCageFrame[k, i] == 7)
                                {
                                    scorpionCageFrame[k, i] = 0;
                                }
                                else if (rand.Next(3) == 0)
                                {
                                    // From 0, one expiry in 3 moves: 1 in 7 to 1, then 1 in 4 to
                                    // 8, then 1 in 3 to 7, otherwise the 14 to 15 loop.
                                    if (rand.Next(7) == 0)
                                    {
                                        scorpionCageFrame[k, i] = 1;
                                    }
                                    else if (rand.Next(4) == 0)
                                    {
                                        scorpionCageFrame[k, i] = 8;
                                    }
                                    else if (rand.Next(3) == 0)
                                    {
                                        scorpionCageFrame[k, i] = 7;
                                    }
                                    else
                                    {
                                        scorpionCageFrame[k, i] = 14;
                                    }
                                }
                                scorpionCageFrameCounter[k, i] = 0;
                            }
                        }
                        else if (scorpionCageFrame[k, i] >= 1 && scorpionCageFrame[k, i] <= 2)
                        {
                            // Frames 1 and 2 each hold for 10 ticks. Stepping past 2 lands
                            // on 3, which is handled by the 3/4 branch further down.
                            scorpionCageFrameCounter[k, i] += 1;
                            if (scorpionCageFrameCounter[k, i] >= 10)
                            {
                                scorpionCageFrameCounter[k, i] = 0;
                                scorpionCageFrame[k, i]++;
                            }
                        }
                        else if (scorpionCageFrame[k, i] >= 8 && scorpionCageFrame[k, i] <= 10)
                        {
                            // Ten ticks a frame; stepping on from 10 lands on 11.
                            scorpionCageFrameCounter[k, i] += 1;
                            if (scorpionCageFrameCounter[k, i] >= 10)
                            {
                                scorpionCageFrameCounter[k, i] = 0;
                                scorpionCageFrame[k, i]++;
                            }
                        }
                        else if (scorpionCageFrame[k, i] == 11)
                        {
                            scorpionCageFrameCounter[k, i] += 1;
                            // A long wait of 45 to 5399; only one expiry in 6 moves on to 12.
                            if (scorpionCageFrameCounter[k, i] > rand.Next(45, 5400))
                            {
                                if (rand.Next(6) == 0)
                                {
                                    scorpionCageFrame[k, i] = 12;
                                }
                                scorpionCageFrameCounter[k, i] = 0;
                            }
                        }
                        else if (scorpionCageFrame[k, i] >= 12 && scorpionCageFrame[k, i] <= 13)
                        {
                            scorpionCageFrameCounter[k, i] += 1;
                            if (scorpionCageFrameCounter[k, i] >= 10)
                            {
                                scorpionCageFrameCounter[k, i] = 0;
                                scorpionCageFrame[k, i]++;
                                // Stepping past 13 returns the scorpion to idle 0. The
                                // check is inside the counter test, so the last frame still gets
                                // its full hold.
                                if (scorpionCageFrame[k, i] > 13)
                                {
                                    scorpionCageFrame[k, i] = 0;
                                }
                            }
                        }
                        else if (scorpionCageFrame[k, i] >= 14 && scorpionCageFrame[k, i] <= 15)
                        {
                            scorpionCageFrameCounter[k, i] += 1;
                            // Five ticks a frame looping 14 and 15; the one-in-5 roll comes after
                            // the wrap, so on any step it can send the scorpion to 0 instead.
                            if (scorpionCageFrameCounter[k, i] >= 5)
                            {
                                scorpionCageFrameCounter[k, i] = 0;
                                scorpionCageFrame[k, i]++;
                                if (scorpionCageFrame[k, i] > 15)
                                {
                                    scorpionCageFrame[k, i] = 14;
                                }
                                if (rand.Next(5) == 0)
                                {
                                    scorpionCageFrame[k, i] = 0;
                                }
                            }
                        }
                        else if (scorpionCageFrame[k, i] == 4 || scorpionCageFrame[k, i] == 3)
                        {
                            scorpionCageFrameCounter[k, i] += 1;
                            if (scorpionCageFrameCounter[k, i] > rand.Next(30, 3600))
                            {
                                // Frame 3 moves to 4 on every expiry; from 4 only one expiry in 3
                                // moves.
                                if (scorpionCageFrame[k, i] == 3)
                                {
                                    scorpionCageFrame[k, i] = 4;
                                }
                                else if (rand.Next(3) == 0)
                                {
                                    // 1/5 goes to 5 (played back to 0 below), then 1/3 of the
                                    // remainder goes to 3, and the rest goes to the frame 16
                                    // loop.
                                    if (rand.Next(5) == 0)
                                    {
                                        scorpionCageFrame[k, i] = 5;
                                    }
                                    else if (rand.Next(3) == 0)
                                    {
                                        scorpionCageFrame[k, i] = 3;
                                    }
                                    else
                                    {
                                        scorpionCageFrame[k, i] = 16;
                                    }
                                }
                                scorpionCageFrameCounter[k, i] = 0;
                            }
                        }
                        else if (scorpionCageFrame[k, i] >= 5 && scorpionCageFrame[k, i] <= 6)
                        {
                            scorpionCageFrameCounter[k, i] += 1;
                            // Ten ticks a frame; stepping on from 6 lands on 7, the idle that the
                            // first branch returns to 0 after its wait.
                            if (scorpionCageFrameCounter[k, i] >= 10)
                            {
                                scorpionCageFrameCounter[k, i] = 0;
                                scorpionCageFrame[k, i]++;
                                if (scorpionCageFrame[k, i] > 7)
                                {
                                    scorpionCageFrame[k, i] = 0;
                                }
                            }
                        }
                        else if (scorpionCageFrame[k, i] >= 16 && scorpionCageFrame[k, i] <= 17)
                        {
                            scorpionCageFrameCounter[k, i] += 1;
                            // Five ticks a frame looping 16 and 17; one step in 5 returns to 4
                            // instead.
                            if (scorpionCageFrameCounter[k, i] >= 5)
                            {
                                scorpionCageFrameCounter[k, i] = 0;
                                scorpionCageFrame[k, i]++;
                                if (scorpionCageFrame[k, i] > 17)
                                {
                                    scorpionCageFrame[k, i] = 16;
                                }
                                if (rand.Next(5) == 0)
                                {
                                    scorpionCageFrame[k, i] = 4;
                                }
                            }
                        }
                    }
                }
                // Penguin: two sets of frames. 0 idles, with moves to 1, the 2 to 3 loop, 15, or 4
                // to 6; 4 to 6 lead through 7 to the second idle 8, whose moves go to 9, the 10 to
                // 11 loop, 7, or 12 to 14, and 12 to 14 lead back through 15 to the first set.
                for (int i = 0; i < cageFrames; i++)
                {
                    if (penguinCageFrame[i] == 0)
                    {
                        penguinCageFrameCounter[i] += 1;
                        // A draw of 30 to 1799 each tick; half the expiries move.
                        if (penguinCageFrameCounter[i] > rand.Next(30, 1800))
                        {
                            if (rand.Next(2) == 0)
                            {
                                // A chain of rolls: 1/10 starts 4, then 1/7 goes to 15,
                                // then 1/3 goes to the 2 to 3 loop, and the rest blinks at 1.
                                if (rand.Next(10) == 0)
                                {
                                    penguinCageFrame[i] = 4;
                                }
                                else if (rand.Next(7) == 0)
                                {
                                    penguinCageFrame[i] = 15;
                                }
                                else if (rand.Next(3) == 0)
                                {
                                    penguinCageFrame[i] = 2;
                                }
                                else
                                {
                                    penguinCageFrame[i] = 1;
                                }
                            }
                            penguinCageFrameCounter[i] = 0;
                        }
                    }
                    else if (penguinCageFrame[i] == 1)
                    {
                        penguinCageFrameCounter[i] += 1;
                        if (penguinCageFrameCounter[i] >= 10)
                        {
                            penguinCageFrameCounter[i] = 0;
                            penguinCageFrame[i] = 0;
                        }
                    }
                    else if (penguinCageFrame[i] >= 2 && penguinCageFrame[i] <= 3)
                    {
                        penguinCageFrameCounter[i] += 1;
                        // Five ticks a frame; past 3, one time in 3 returns to 0 and otherwise
                        // loops from 2.
                        if (penguinCageFrameCounter[i] >= 5)
                        {
                            penguinCageFrameCounter[i] = 0;
                            penguinCageFrame[i]++;
                            if (penguinCageFrame[i] > 3)
                            {
                                if (rand.Next(3) == 0)
                                {
                                    penguinCageFrame[i] = 0;
                                }
                                else
                                {
                                    penguinCageFrame[i] = 2;
                                }
                            }
                        }
                    }
                    else if (penguinCageFrame[i] >= 4 && penguinCageFrame[i] <= 6)
                    {
                        penguinCageFrameCounter[i] += 1;
                        // Ten ticks a frame; stepping on from 6 lands on 7.
                        if (penguinCageFrameCounter[i] >= 10)
                        {
                            penguinCageFrameCounter[i] = 0;
                            penguinCageFrame[i]++;
                        }
                    }
                    else if (penguinCageFrame[i] == 15)
                    {
                        penguinCageFrameCounter[i] += 1;
                        // The lower bound here is 10, not 30. A half-chance roll returns
                        // the penguin to 0, otherwise it waits again at 15.
                        if (penguinCageFrameCounter[i] > rand.Next(10, 1800))
                        {
                            if (rand.Next(2) == 0)
                            {
                                penguinCageFrame[i] = 0;
                            }
                            penguinCageFrameCounter[i] = 0;
                        }
                    }
                    else if (penguinCageFrame[i] == 8)
                    {
                        penguinCageFrameCounter[i] += 1;
                        // A 30 to 3599 wait; half the expiries move, split as at 0: 1 in 10 to 12,
                        // 1 in 7 to 7, 1 in 3 to 10, else the blink at 9.
                        if (penguinCageFrameCounter[i] > rand.Next(30, 3600))
                        {
                            if (rand.Next(2) == 0)
                            {
                                if (rand.Next(10) == 0)
                                {
                                    penguinCageFrame[i] = 12;
                                }
                                else if (rand.Next(7) == 0)
                                {
                                    penguinCageFrame[i] = 7;
                                }
                                else if (rand.Next(3) == 0)
                                {
                                    penguinCageFrame[i] = 10;
                                }
                                else
                                {
                                    penguinCageFrame[i] = 9;
                                }
                            }
                            penguinCageFrameCounter[i] = 0;
                        }
                    }
                    else if (penguinCageFrame[i] == 9)
                    {
                        penguinCageFrameCounter[i] += 1;
                        // Held 10 ticks, then back to 8.
                        if (penguinCageFrameCounter[i] >= 10)
                        {
                            penguinCageFrameCounter[i] = 0;
                            penguinCageFrame[i] = 8;
                        }
                    }
                    else if (penguinCageFrame[i] >= 10 && penguinCageFrame[i] <= 11)
                    {
                        penguinCageFrameCounter[i] += 1;
                        if (penguinCageFrameCounter[i] >= 5)
                        {
                            penguinCageFrameCounter[i] = 0;
                            penguinCageFrame[i]++;
                            // As with frames 2 to 3: 1 time in 3 the penguin returns to idle 8,
                            // otherwise it restarts at 10.
                            if (penguinCageFrame[i] > 11)
                            {
                                if (rand.Next(3) == 0)
                                {
                                    penguinCageFrame[i] = 8;
                                }
                                else
                                {
                                    penguinCageFrame[i] = 10;
                                }
                            }
                        }
                    }
                    else if (penguinCageFrame[i] >= 12 && penguinCageFrame[i] <= 14)
                    {
                        penguinCageFrameCounter[i] += 1;
                        // Ten ticks a frame; stepping on from 14 lands on 15, which leads back to
                        // 0.
                        if (penguinCageFrameCounter[i] >= 10)
                        {
                            penguinCageFrameCounter[i] = 0;
                            penguinCageFrame[i]++;
                        }
                    }
                    else if (penguinCageFrame[i] == 7)
                    {
                        penguinCageFrameCounter[i] += 1;
                        // Rests at 7 for at least 10 ticks. Half the time it then moves to
                        // idle 8, which crosses to the second set.
                        if (penguinCageFrameCounter[i] > rand.Next(10, 3600))
                        {
                            if (rand.Next(2) == 0)
                            {
                                penguinCageFrame[i] = 8;
                            }
                            penguinCageFrameCounter[i] = 0;
                        }
                    }
                }
                // Snail cage. Frames 0 to 13 step one at a time, each after its own
                // random 45 to 3599 tick wait, and wrap to 0.
                for (int i = 0; i < cageFrames; i++)
                {
                    if (snailCageFrame[i] >= 0 && snailCageFrame[i] <= 13)
                    {
                        snailCageFrameCounter[i] += 1;
                        // A fresh draw of 45 to 3599 each tick; every expiry moves the snail
                        // somewhere.
                        if (snailCageFrameCounter[i] > rand.Next(45, 3600))
                        {
                            // At frame 8, half the time the snail branches into the 14 to
                            // frame 18 run instead of going on to 9.
                            if (snailCageFrame[i] == 8 && rand.Next(2) == 0)
                            {
                                snailCageFrame[i] = 14;
                            }
                            else if (snailCageFrame[i] == 1 && rand.Next(3) == 0)
                            {
                                // At 1, one time in 3 the snail jumps to the rest at 19, then one
                                // in 3 of the remainder goes to 20 (2 in 9 overall); otherwise it
                                // steps on to 2.
                                snailCageFrame[i] = 19;
                            }
                            else if (snailCageFrame[i] == 1 && rand.Next(3) == 0)
                            {
                                snailCageFrame[i] = 20;
                            }
                            else
                            {
                                snailCageFrame[i]++;
                                // Stepping on from 13 wraps to 0.
                                if (snailCageFrame[i] > 13)
                                {
                                    snailCageFrame[i] = 0;
                                }
                            }
                            snailCageFrameCounter[i] = 0;
                        }
                    }
                    else if (snailCageFrame[i] >= 14 && snailCageFrame[i] <= 18)
                    {
                        snailCageFrameCounter[i] += 1;
                        // Five ticks a frame through the branch run from 14.
                        if (snailCageFrameCounter[i] >= 5)
                        {
                            snailCageFrameCounter[i] = 0;
                            snailCageFrame[i]++;
                        }
                        // Stepping past 18 lands on 20, which is one of the two
                        // resting frames below.
                        if (snailCageFrame[i] > 18)
                        {
                            snailCageFrame[i] = 20;
                        }
                    }
                    else if (snailCageFrame[i] == 19 || snailCageFrame[i] == 20)
                    {
                        snailCageFrameCounter[i] += 1;
                        // A wait of 60 to 7199, then only one expiry in 4 moves: one in 3 of those
                        // go back to 2, the rest swap between 19 and 20.
                        if (snailCageFrameCounter[i] > rand.Next(60, 7200))
                        {
                            snailCageFrameCounter[i] = 0;
                            if (rand.Next(4) == 0)
                            {
                                if (rand.Next(3) == 0)
                                {
                                    snailCageFrame[i] = 2;
                                }
                                else if (snailCageFrame[i] == 19)
                                {
                                    snailCageFrame[i] = 20;
                                }
                                else
                                {
                                    snailCageFrame[i] = 19;
                                }
                            }
                        }
                    }
                }
                // The second snail has the same frames with shorter waits: 30 to 2699 for steps
                // and 45 to 5399 at rest.
                for (int i = 0; i < cageFrames; i++)
                {
                    if (snail2CageFrame[i] >= 0 && snail2CageFrame[i] <= 13)
                    {
                        snail2CageFrameCounter[i] += 1;
                        if (snail2CageFrameCounter[i] > rand.Next(30, 2700))
                        {
                            if (snail2CageFrame[i] == 8 && rand.Next(2) == 0)
                            {
                                snail2CageFrame[i] = 14;
                            }
                            else if (snail2CageFrame[i] == 1 && rand.Next(3) == 0)
                            {
                                snail2CageFrame[i] = 19;
                            }
                            else if (snail2CageFrame[i] == 1 && rand.Next(3) == 0)
                            {
                                snail2CageFrame[i] = 20;
                            }
                            else
                            {
                                snail2CageFrame[i]++;
                                if (snail2CageFrame[i] > 13)
                                {
                                    snail2CageFrame[i] = 0;
                                }
                            }
                            snail2CageFrameCounter[i] = 0;
                        }
                    }
                    else if (snail2CageFrame[i] >= 14 && snail2CageFrame[i] <= 18)
                    {
                        snail2CageFrameCounter[i] += 1;
                        if (snail2CageFrameCounter[i] >= 5)
                        {
                            snail2CageFrameCounter[i] = 0;
                            snail2CageFrame[i]++;
                        }
                        if (snail2CageFrame[i] > 18)
                        {
                            snail2CageFrame[i] = 20;
                        }
                    }
                    else if (snail2CageFrame[i] == 19 || snail2CageFrame[i] == 20)
                    {
                        snail2CageFrameCounter[i] += 1;
                        if (snail2CageFrameCounter[i] > rand.Next(45, 5400))
                        {
                            snail2CageFrameCounter[i] = 0;
                            if (rand.Next(4) == 0)
                            {
                                if (rand.Next(3) == 0)
                                {
                                    snail2CageFrame[i] = 2;
                                }
                                else if (snail2CageFrame[i] == 19)
                                {
                                    snail2CageFrame[i] = 20;
                                }
                                else
                                {
                                    snail2CageFrame[i] = 19;
                                }
                            }
                        }
                    }
                }
                // Frog cage. Frame 0 waits 45 to 3599 ticks, then either starts 1 (1 in
                // 10) or the 12 to 17 loop. It never stays idle, so every wait ends in a
                // move.
                for (int i = 0; i < cageFrames; i++)
                {
                    if (frogCageFrame[i] == 0)
                    {
                        frogCageFrameCounter[i] += 1;
                        if (frogCageFrameCounter[i] > rand.Next(45, 3600))
                        {
                            if (rand.Next(10) == 0)
                            {
                                frogCageFrame[i] = 1;
                            }
                            else
                            {
                                frogCageFrame[i] = 12;
                            }
                            frogCageFrameCounter[i] = 0;
                        }
                    }
                    else if (frogCageFrame[i] >= 1 && frogCageFrame[i] <= 5)
                    {
                        frogCageFrameCounter[i] += 1;
                        // Five ticks a frame; stepping on from 5 lands on 6, the second idle.
                        if (frogCageFrameCounter[i] >= 5)
                        {
                            frogCageFrame[i]++;
                            frogCageFrameCounter[i] = 0;
                        }
                    }
                    else if (frogCageFrame[i] >= 12 && frogCageFrame[i] <= 17)
                    {
                        frogCageFrameCounter[i] += 1;
                        // Five ticks a frame; past 17, one time in 3 rests at 0 and otherwise the
                        // loop repeats from 12.
                        if (frogCageFrameCounter[i] >= 5)
                        {
                            frogCageFrameCounter[i] = 0;
                            frogCageFrame[i]++;
                        }
                        if (frogCageFrame[i] > 17)
                        {
                            if (rand.Next(3) == 0)
                            {
                                frogCageFrame[i] = 0;
                            }
                            else
                            {
                                frogCageFrame[i] = 12;
                            }
                        }
                    }
                    else if (frogCageFrame[i] == 6)
                    {
                        frogCageFrameCounter[i] += 1;
                        if (frogCageFrameCounter[i] > rand.Next(45, 3600))
                        {
                            // This mirrors frame 0: 1 in 10 plays 7 to 11 back to 0, and
                            // otherwise the frog enters the frame 18 loop.
                            if (rand.Next(10) == 0)
                            {
                                frogCageFrame[i] = 7;
                            }
                            else
                            {
                                frogCageFrame[i] = 18;
                            }
                            frogCageFrameCounter[i] = 0;
                        }
                    }
                    else if (frogCageFrame[i] >= 7 && frogCageFrame[i] <= 11)
                    {
                        frogCageFrameCounter[i] += 1;
                        // Five ticks a frame; past 11 the frog is back at 0.
                        if (frogCageFrameCounter[i] >= 5)
                        {
                            frogCageFrame[i]++;
                            frogCageFrameCounter[i] = 0;
                            if (frogCageFrame[i] > 11)
                            {
                                frogCageFrame[i] = 0;
                            }
                        }
                    }
                    else if (frogCageFrame[i] >= 18 && frogCageFrame[i] <= 23)
                    {
                        frogCageFrameCounter[i] += 1;
                        if (frogCageFrameCounter[i] >= 5)
                        {
                            frogCageFrameCounter[i] = 0;
                            frogCageFrame[i]++;
                        }
                        // When stepping past 23, 1 in 3 returns the frog to rest at 6, otherwise
                        // it loops from 18 again.
                        if (frogCageFrame[i] > 23)
                        {
                            if (rand.Next(3) == 0)
                            {
                                frogCageFrame[i] = 6;
                            }
                            else
                            {
                                frogCageFrame[i] = 18;
                            }
                        }
                    }
                }
                // Mouse: 0 to 1 and 2 to 3 are two looping idles; 4 to 7 lead from the first to
                // the second, 8 to 11 go back to 0, and 12 to 19 return to 0 through a further
                // loop at 14 to 17.
                for (int i = 0; i < cageFrames; i++)
                {
                    if (mouseCageFrame[i] >= 0 && mouseCageFrame[i] <= 1)
                    {
                        mouseCageFrameCounter[i] += 1;
                        // Five ticks a frame; on each step, after the wrap, one time in 15 starts
                        // 4 to 7.
                        if (mouseCageFrameCounter[i] >= 5)
                        {
                            mouseCageFrame[i]++;
                            if (mouseCageFrame[i] > 1)
                            {
                                mouseCageFrame[i] = 0;
                            }
                            mouseCageFrameCounter[i] = 0;
                            if (rand.Next(15) == 0)
                            {
                                mouseCageFrame[i] = 4;
                            }
                        }
                    }
                    else if (mouseCageFrame[i] >= 4 && mouseCageFrame[i] <= 7)
                    {
                        mouseCageFrameCounter[i] += 1;
                        // Past 7 the mouse lands in the second loop at 2.
                        if (mouseCageFrameCounter[i] >= 5)
                        {
                            mouseCageFrameCounter[i] = 0;
                            mouseCageFrame[i]++;
                        }
                        if (mouseCageFrame[i] > 7)
                        {
                            mouseCageFrame[i] = 2;
                        }
                    }
                    else if (mouseCageFrame[i] >= 2 && mouseCageFrame[i] <= 3)
                    {
                        mouseCageFrameCounter[i] += 1;
                        if (mouseCageFrameCounter[i] >= 5)
                        {
                            mouseCageFrame[i]++;
                            if (mouseCageFrame[i] > 3)
                            {
                                mouseCageFrame[i] = 2;
                            }
                            mouseCageFrameCounter[i] = 0;
                            // On each step of the 2 to 3 loop: 1 in 15 to 8, then 1 in 15 to 12.
                            if (rand.Next(15) == 0)
                            {
                                mouseCageFrame[i] = 8;
                            }
                            else if (rand.Next(15) == 0)
                            {
                                mouseCageFrame[i] = 12;
                            }
                        }
                    }
                    else if (mouseCageFrame[i] >= 8 && mouseCageFrame[i] <= 11)
                    {
                        mouseCageFrameCounter[i] += 1;
                        // Past 11 the mouse is back at 0.
                        if (mouseCageFrameCounter[i] >= 5)
                        {
                            mouseCageFrameCounter[i] = 0;
                            mouseCageFrame[i]++;
                        }
                        if (mouseCageFrame[i] > 11)
                        {
                            mouseCageFrame[i] = 0;
                        }
                    }
                    else if (mouseCageFrame[i] >= 12 && mouseCageFrame[i] <= 13)
                    {
                        mouseCageFrameCounter[i] += 1;
                        // Five ticks a frame; stepping on from 13 lands on 14.
                        if (mouseCageFrameCounter[i] >= 5)
                        {
                            mouseCageFrameCounter[i] = 0;
                            mouseCageFrame[i]++;
                        }
                    }
                    else if (mouseCageFrame[i] >= 14 && mouseCageFrame[i] <= 17)
                    {
                        mouseCageFrameCounter[i] += 1;
                        if (mouseCageFrameCounter[i] >= 5)
                        {
                            mouseCageFrameCounter[i] = 0;
                            mouseCageFrame[i]++;
                            // Most passes wrap back to 14. Only 1 in 20 lets the frame
                            // pass 17 and go on into the frame 18 range.
                            if (mouseCageFrame[i] > 17 && rand.Next(20) != 0)
                            {
                                mouseCageFrame[i] = 14;
                            }
                        }
                    }
                    else if (mouseCageFrame[i] >= 18 && mouseCageFrame[i] <= 19)
                    {
                        mouseCageFrameCounter[i] += 1;
                        if (mouseCageFrameCounter[i] >= 5)
                        {
                            mouseCageFrameCounter[i] = 0;
                            mouseCageFrame[i]++;
                            // Stepping past 19 returns the mouse to 0, which completes
                            // the full cycle.
                            if (mouseCageFrame[i] > 19)
                            {
                                mouseCageFrame[i] = 0;
                            }
                        }
                    }
                }
                for (int i = 0; i < cageFrames; i++)
                {
                    // Worm: there is no idle state; each tick adds one, and when the count reaches
                    // a fresh draw of 30 to 90 a new wait starts.
                    wormCageFrameCounter[i]++;
                    if (wormCageFrameCounter[i] >= rand.Next(30, 91))
                    {
                        wormCageFrameCounter[i] = 0;
                        // Only one in 4 of those moments advances the frame, so the worm changes
                        // slowly and at irregular times.
                        if (rand.Next(4) == 0)
                        {
                            wormCageFrame[i]++;
                            // Arriving at 9, half the time the worm starts over at 0, so it can
                            // keep cycling 0 to 8 without reaching 9 to 18.
                            if (wormCageFrame[i] == 9 && rand.Next(2) == 0)
                            {
                                wormCageFrame[i] = 0;
                            }
                            // When stepping past 18, the worm splits evenly between
                            // restarting at 9 and at 0.
                            if (wormCageFrame[i] > 18)
                            {
                                if (rand.Next(2) == 0)
                                {
                                    wormCageFrame[i] = 9;
                                }
                                else
                                {
                                    wormCageFrame[i] = 0;
                                }
                            }
                        }
                    }
                }
                // Slugs: three variants with 24, 31 and 34 frames; the switch sets the count
                // before that variant's slots run.
                int frameCount = 0;
                for (int type = 0; type < 3; type++)
                {
                    switch (type)
                    {
                        case 0:
                            frameCount = 24;
                            break;
                        case 1:
                            frameCount = 31;
                            break;
                        case 2:
                            frameCount = 34;
                            break;
                    }
                    for (int i = 0; i < cageFrames; i++)
                    {
                        slugCageFrameCounter[type, i]++;
                        // A fresh draw of 5 to 14 each tick; reaching it steps one frame.
                        if (slugCageFrameCounter[type, i] >= rand.Next(5, 15))
                        {
                            slugCageFrameCounter[type, i] = 0;
                            slugCageFrame[type, i]++;
                            // Wraps to 0 at the variant's frame count, so variant 0 shows frames 0
                            // to 23.
                            if (slugCageFrame[type, i] >= frameCount)
                            {
                                slugCageFrame[type, i] = 0;
                            }
                        }
                    }
                }
                // Grasshopper: a 0 to 1 loop, a run 2 to 5 into a second loop at 6 to 7, and a run
                // 8 to 11 back to 0.
                for (int i = 0; i < cageFrames; i++)
                {
                    if (grasshopperCageFrame[i] >= 0 && grasshopperCageFrame[i] <= 1)
                    {
                        grasshopperCageFrameCounter[i]++;
                        // Five ticks a frame; on each step, after the wrap, one time in 15 starts
                        // 2 to 5.
                        if (grasshopperCageFrameCounter[i] >= 5)
                        {
                            grasshopperCageFrame[i]++;
                            if (grasshopperCageFrame[i] > 1)
                            {
                                grasshopperCageFrame[i] = 0;
                            }
                            grasshopperCageFrameCounter[i] = 0;
                            if (rand.Next(15) == 0)
                            {
                                grasshopperCageFrame[i] = 2;
                            }
                        }
                    }
                    else if (grasshopperCageFrame[i] >= 2 && grasshopperCageFrame[i] <= 5)
                    {
                        grasshopperCageFrameCounter[i]++;
                        // Five ticks a frame; stepping on from 5 lands on the 6 to 7 loop.
                        if (grasshopperCageFrameCounter[i] >= 5)
                        {
                            grasshopperCageFrameCounter[i] = 0;
                            grasshopperCageFrame[i]++;
                        }
                        if (grasshopperCageFrame[i] > 5)
                        {
                            grasshopperCageFrame[i] = 6;
                        }
                    }
                    else if (grasshopperCageFrame[i] >= 6 && grasshopperCageFrame[i] <= 7)
                    {
                        grasshopperCageFrameCounter[i]++;
                        // On each step of 6 to 7, one time in 15 starts 8 to 11.
                        if (grasshopperCageFrameCounter[i] >= 5)
                        {
                            grasshopperCageFrame[i]++;
                            if (grasshopperCageFrame[i] > 7)
                            {
                                grasshopperCageFrame[i] = 6;
                            }
                            grasshopperCageFrameCounter[i] = 0;
                            if (rand.Next(15) == 0)
                            {
                                grasshopperCageFrame[i] = 8;
                            }
                        }
                    }
                    else if (grasshopperCageFrame[i] >= 8 && grasshopperCageFrame[i] <= 11)
                    {
                        grasshopperCageFrameCounter[i]++;
                        if (grasshopperCageFrameCounter[i] >= 5)
                        {
                            grasshopperCageFrameCounter[i] = 0;
                            grasshopperCageFrame[i]++;
                        }
                        // Past 11 the grasshopper is back at 0.
                        if (grasshopperCageFrame[i] > 11)
                        {
                            grasshopperCageFrame[i] = 0;
                        }
                    }
                }
                // Fish bowl: modes 1 to 3 set the swim speed over frames 1 to 10; the other modes,
                // 0 and 4, play that loop at 10 ticks a frame and also the frames 11 to 16 beyond
                // it.
                for (int i = 0; i < cageFrames; i++)
                {
                    if (fishBowlFrameMode[i] == 1)
                    {
                        // About one tick in 900 picks a new mode from 0 to 4, which may be the
                        // same one.
                        if (rand.Next(900) == 0)
                        {
                            fishBowlFrameMode[i] = (byte)rand.Next(5);
                        }
                        fishBowlFrameCounter[i]++;
                        if (fishBowlFrameCounter[i] >= 5)
                        {
                            fishBowlFrameCounter[i] = 0;
                            // At 10 the swim loop restarts at 1, not 0. Only 1 in
                            // 20 leaves to 11 and also resets the mode to 0, so the fish
                            // moves on to the later frame ranges.
                            if (fishBowlFrame[i] == 10)
                            {
                                if (rand.Next(20) == 0)
                                {
                                    fishBowlFrame[i] = 11;
                                    fishBowlFrameMode[i] = 0;
                                }
                                else
                                {
                                    fishBowlFrame[i] = 1;
                                }
                            }
                            else
                            {
                                fishBowlFrame[i]++;
                            }
                        }
                    }
                    else if (fishBowlFrameMode[i] == 2)
                    {
                        // In mode 2, mode 3 and the default branch the re-pick is rarer, about one
                        // tick in 3600.
                        if (rand.Next(3600) == 0)
                        {
                            fishBowlFrameMode[i] = (byte)rand.Next(5);
                        }
                        fishBowlFrameCounter[i]++;
                        // Mode 2 uses 20 ticks per frame and is otherwise the same loop
                        // as mode 1.
                        if (fishBowlFrameCounter[i] >= 20)
                        {
                            fishBowlFrameCounter[i] = 0;
                            if (fishBowlFrame[i] == 10)
                            {
                                if (rand.Next(20) == 0)
                                {
                                    fishBowlFrame[i] = 11;
                                    fishBowlFrameMode[i] = 0;
                                }
                                else
                                {
                                    fishBowlFrame[i] = 1;
                                }
                            }
                            else
                            {
                                fishBowlFrame[i]++;
                            }
                        }
                    }
                    else if (fishBowlFrameMode[i] == 3)
                    {
                        if (rand.Next(3600) == 0)
                        {
                            fishBowlFrameMode[i] = (byte)rand.Next(5);
                        }
                        fishBowlFrameCounter[i]++;
                        // Mode 3 steps when the count reaches a fresh draw of 5 to 3599, so frames
                        // are held for irregular and often long stretches.
                        if (fishBowlFrameCounter[i] >= rand.Next(5, 3600))
                        {
                            fishBowlFrameCounter[i] = 0;
                            if (fishBowlFrame[i] == 10)
                            {
                                if (rand.Next(20) == 0)
                                {
                                    fishBowlFrame[i] = 11;
                                    fishBowlFrameMode[i] = 0;
                                }
                                else
                                {
                                    fishBowlFrame[i] = 1;
                                }
                            }
                            else
                            {
                                fishBowlFrame[i]++;
                            }
                        }
                    }
                    else if (fishBowlFrame[i] <= 10)
                    {
                        // Reached for modes 0 and 4 while the frame is 10 or less.
                        if (rand.Next(3600) == 0)
                        {
                            fishBowlFrameMode[i] = (byte)rand.Next(5);
                        }
                        fishBowlFrameCounter[i]++;
                        // Ten ticks a frame; at 10, one time in 12 the fish steps out to 11 with
                        // its mode unchanged, otherwise the loop restarts at 1.
                        if (fishBowlFrameCounter[i] >= 10)
                        {
                            fishBowlFrameCounter[i] = 0;
                            if (fishBowlFrame[i] == 10)
                            {
                                if (rand.Next(12) == 0)
                                {
                                    fishBowlFrame[i] = 11;
                                }
                                else
                                {
                                    fishBowlFrame[i] = 1;
                                }
                            }
                            else
                            {
                                fishBowlFrame[i]++;
                            }
                        }
                    }
                    else if (fishBowlFrame[i] == 12 || fishBowlFrame[i] == 13)
                    {
                        fishBowlFrameCounter[i]++;
                        // Ten ticks a frame looping 12 and 13; past 13, one time in 20 the fish
                        // moves on to 14.
                        if (fishBowlFrameCounter[i] >= 10)
                        {
                            fishBowlFrameCounter[i] = 0;
                            fishBowlFrame[i]++;
                            if (fishBowlFrame[i] > 13)
                            {
                                if (rand.Next(20) == 0)
                                {
                                    fishBowlFrame[i] = 14;
                                }
                                else
                                {
                                    fishBowlFrame[i] = 12;
                                }
                            }
                        }
                    }
                    else if (fishBowlFrame[i] >= 11)
                    {
                        fishBowlFrameCounter[i]++;
                        // Covers 11 and 14 to 16 at ten ticks a frame; past 16 the fish re-enters
                        // the swim loop at 4.
                        if (fishBowlFrameCounter[i] >= 10)
                        {
                            fishBowlFrameCounter[i] = 0;
                            fishBowlFrame[i]++;
                            if (fishBowlFrame[i] > 16)
                            {
                                fishBowlFrame[i] = 4;
                            }
                        }
                    }
                }
                for (int k = 0; k < 9; k++)
                {
                    for (int i = 0; i < cageFrames; i++)
                    {
                        // Nine butterfly variants. Frames 0 to 7 are one row and 8 to 15 a second,
                        // so adding or taking 8 switches row at the matching index: 1 and 9, 4 and
                        // 12, 6 and 14.
                        butterflyCageFrameCounter[k, i]++;
                        // About once per 3600 ticks a new speed is picked. Half of those picks add
                        // 10, which marks reverse playback. The cast to byte assumes the
                        // sum fits in 0 to 255.
                        if (rand.Next(3600) == 0)
                        {
                            butterflyCageMode[k, i] = (byte)rand.Next(5);
                            if (rand.Next(2) == 0)
                            {
                                butterflyCageMode[k, i] = (byte)(butterflyCageMode[k, i] + 10);
                            }
                        }
                        // This random delay applies only to modes 0 and 10, which have no
                        // fixed speed below. In those modes each tick's check uses a new value
                        // from 3 up to 15.
                        int frameDelay = rand.Next(3, 16);
                        if (butterflyCageMode[k, i] == 1 || butterflyCageMode[k, i] == 11)
                        {
                            frameDelay = 3;
                        }
                        if (butterflyCageMode[k, i] == 2 || butterflyCageMode[k, i] == 12)
                        {
                            frameDelay = 5;
                        }
                        if (butterflyCageMode[k, i] == 3 || butterflyCageMode[k, i] == 13)
                        {
                            frameDelay = 10;
                        }
                        if (butterflyCageMode[k, i] == 4 || butterflyCageMode[k, i] == 14)
                        {
                            frameDelay = 15;
                        }
                        // Modes at or above 10 play the frames backwards. The block below
                        // mirrors the forward block, with reversed wrap points.
                        if (butterflyCageMode[k, i] >= 10)
                        {
                            // Backwards through the first row: stepping down from 0 wraps to 7.
                            if (butterflyCageFrame[k, i] <= 7)
                            {
                                if (butterflyCageFrameCounter[k, i] >= frameDelay)
                                {
                                    butterflyCageFrameCounter[k, i] = 0;
                                    butterflyCageFrame[k, i]--;
                                    if (butterflyCageFrame[k, i] < 0)
                                    {
                                        butterflyCageFrame[k, i] = 7;
                                    }
                                    // Frames 1, 4 and 6 are the only places the butterfly can
                                    // change row or direction. It switches row 1 time in
                                    // 20, and otherwise flips direction with a 1-in-6
                                    // roll.
                                    if (butterflyCageFrame[k, i] == 1 || butterflyCageFrame[k, i] == 4 || butterflyCageFrame[k, i] == 6)
                                    {
                                        if (rand.Next(20) == 0)
                                        {
                                            butterflyCageFrame[k, i] += 8;
                                        }
                                        else if (rand.Next(6) == 0)
                                        {
                                            if (butterflyCageMode[k, i] >= 10)
                                            {
                                                butterflyCageMode[k, i] = (byte)(butterflyCageMode[k, i] - 10);
                                            }
                                            else
                                            {
                                                butterflyCageMode[k, i] = (byte)(butterflyCageMode[k, i] + 10);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (butterflyCageFrameCounter[k, i] >= frameDelay)
                            {
                                // Backwards through the second row: stepping down from 8 wraps to
                                // 14.
                                butterflyCageFrameCounter[k, i] = 0;
                                butterflyCageFrame[k, i]--;
                                if (butterflyCageFrame[k, i] < 8)
                                {
                                    butterflyCageFrame[k, i] = 14;
                                }
                                // 9, 12 and 14 are the second-row partners of 1, 4 and 6; taking 8
                                // moves back to them, so 12 becomes 4.
                                if (butterflyCageFrame[k, i] == 9 || butterflyCageFrame[k, i] == 12 || butterflyCageFrame[k, i] == 14)
                                {
                                    if (rand.Next(20) == 0)
                                    {
                                        butterflyCageFrame[k, i] -= 8;
                                    }
                                    else if (rand.Next(6) == 0)
                                    {
                                        if (butterflyCageMode[k, i] >= 10)
                                        {
                                            butterflyCageMode[k, i] = (byte)(butterflyCageMode[k, i] - 10);
                                        }
                                        else
                                        {
                                            butterflyCageMode[k, i] = (byte)(butterflyCageMode[k, i] + 10);
                                        }
                                    }
                                }
                            }
                        }
                        else if (butterflyCageFrame[k, i] <= 7)
                        {
                            // Forward through the first row, wrapping from 7 to 0; every
                            // comparison uses the frameDelay chosen above for this tick.
                            if (butterflyCageFrameCounter[k, i] >= frameDelay)
                            {
                                butterflyCageFrameCounter[k, i] = 0;
                                butterflyCageFrame[k, i]++;
                                if (butterflyCageFrame[k, i] > 7)
                                {
                                    butterflyCageFrame[k, i] = 0;
                                }
                                if (butterflyCageFrame[k, i] == 1 || butterflyCageFrame[k, i] == 4 || butterflyCageFrame[k, i] == 6)
                                {
                                    // Forward playback switches row more often, 1 in 10,
                                    // and never changes direction here. Only the reverse branches
                                    // can flip the mode back to forward.
                                    if (rand.Next(10) == 0)
                                    {
                                        butterflyCageFrame[k, i] += 8;
                                    }
                                }
                            }
                        }
                        else if (butterflyCageFrameCounter[k, i] >= frameDelay)
                        {
                            butterflyCageFrameCounter[k, i] = 0;
                            // Forward through the second row, wrapping from 15 to 8.
                            butterflyCageFrame[k, i]++;
                            if (butterflyCageFrame[k, i] > 15)
                            {
                                butterflyCageFrame[k, i] = 8;
                            }
                            if (butterflyCageFrame[k, i] == 9 || butterflyCageFrame[k, i] == 12 || butterflyCageFrame[k, i] == 14)
                            {
                                if (rand.Next(10) == 0)
                                {
                                    butterflyCageFrame[k, i] -= 8;
                                }
                            }
                        }
                    }
                }
                // Jellyfish cages. There are three variants, each with a cycle of modes. Mode 0
                // drifts through frames 0 to 3. Mode 1 rises through 4 to 7. Mode 2 pulses between
                // 7 and 8. Mode 3 sinks through 8 to 10 and back to mode 0.
                for (int k = 0; k < 3; k++)
                {
                    for (int i = 0; i < cageFrames; i++)
                    {
                        // Three variants. The counter rises every tick whatever the mode, and each
                        // phase block below compares it with this tick's delay.
                        jellyfishCageFrameCounter[k, i]++;
                        // While drifting, about one tick in 1800 starts the rise.
                        if (jellyfishCageMode[k, i] == 0 && rand.Next(1800) == 0)
                        {
                            jellyfishCageMode[k, i] = 1;
                        }
                        // While pulsing, about one tick in 60 starts the sink.
                        if (jellyfishCageMode[k, i] == 2 && rand.Next(60) == 0)
                        {
                            jellyfishCageMode[k, i] = 3;
                        }
                        // The delay is drawn again every tick. Mode 0 is slowest (10 up to
                        // 19), modes 1 and 3 take 15 to 24, and the pulse in mode 2
                        // is quickest at 4 to 8.
                        int frameDelay = 1;
                        if (jellyfishCageMode[k, i] == 0)
                        {
                            frameDelay = rand.Next(10, 20);
                        }
                        if (jellyfishCageMode[k, i] == 1)
                        {
                            frameDelay = rand.Next(15, 25);
                        }
                        if (jellyfishCageMode[k, i] == 2)
                        {
                            frameDelay = rand.Next(4, 9);
                        }
                        if (jellyfishCageMode[k, i] == 3)
                        {
                            frameDelay = rand.Next(15, 25);
                        }
                        // The mode blocks run in sequence, not as else-if. A mode the rise block changes
                        // is therefore seen by the mode-2 block on the same tick, but the counter
                        // was just cleared, so that block waits.
                        if (jellyfishCageMode[k, i] == 0 && jellyfishCageFrame[k, i] <= 3 && jellyfishCageFrameCounter[k, i] >= frameDelay)
                        {
                            // Drift: 0, 1, 2, 3, then back to 0.
                            jellyfishCageFrameCounter[k, i] = 0;
                            jellyfishCageFrame[k, i]++;
                            if (jellyfishCageFrame[k, i] >= 4)
                            {
                                jellyfishCageFrame[k, i] = 0;
                            }
                        }
                        if (jellyfishCageMode[k, i] == 1 && jellyfishCageFrame[k, i] <= 7 && jellyfishCageFrameCounter[k, i] >= frameDelay)
                        {
                            jellyfishCageFrameCounter[k, i] = 0;
                            // Rise: the frame climbs one step at a time from wherever the drift
                            // left it; reaching 7 switches to the pulse.
                            jellyfishCageFrame[k, i]++;
                            if (jellyfishCageFrame[k, i] >= 7)
                            {
                                jellyfishCageMode[k, i] = 2;
                            }
                        }
                        if (jellyfishCageMode[k, i] == 2 && jellyfishCageFrame[k, i] <= 9 && jellyfishCageFrameCounter[k, i] >= frameDelay)
                        {
                            jellyfishCageFrameCounter[k, i] = 0;
                            // Pulse: 7 then 8; the step to 9 is set straight back to 7, so 9 is
                            // not shown in this phase.
                            jellyfishCageFrame[k, i]++;
                            if (jellyfishCageFrame[k, i] >= 9)
                            {
                                jellyfishCageFrame[k, i] = 7;
                            }
                        }
                        if (jellyfishCageMode[k, i] == 3 && jellyfishCageFrame[k, i] <= 10 && jellyfishCageFrameCounter[k, i] >= frameDelay)
                        {
                            jellyfishCageFrameCounter[k, i] = 0;
                            // Sink: from the pulse the frame goes on through 8 and 9 to 10, which
                            // is replaced at once.
                            jellyfishCageFrame[k, i]++;
                            // Reaching 10 ends the sink. The frame is set to 3 and the
                            // mode to 0, so the next drift step wraps from 3 to 0 and the cycle
                            // starts over.
                            if (jellyfishCageFrame[k, i] >= 10)
                            {
                                jellyfishCageFrame[k, i] = 3;
                                jellyfishCageMode[k, i] = 0;
                            }
                        }
                    }
                }
            }
        }
    }
}
