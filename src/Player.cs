using Microsoft.Xna.Framework;
using NTModded;

namespace Terraria
{
	/// <summary>
	/// A character: its looks, race and skin, equipment, status and the state its sprite is drawn from.
	/// </summary>
	public class Player : Entity
	{
		public static int nameLen = 20;

		public string name = "";
		public byte difficulty;
		// 0 to 3 are the male body variants, 4 to 7 the female ones.
		public int skinVariant;
		public int hair;
		public byte hairDye;
		public Color hairColor = new Color(140, 90, 40);
		public Color eyeColor = new Color(60, 100, 160);
		public Color skinColor = new Color(240, 190, 150);
		public Color shirtColor = new Color(200, 60, 60);
		public Color underShirtColor = new Color(230, 230, 230);
		public Color pantsColor = new Color(60, 70, 120);
		public Color shoeColor = new Color(90, 60, 40);

		public Race race = Race.Races[0];
		// Selects the race's tail or ear variant.
		public int RaceTail;
		// Null draws the original textures.
		public CharacterSkin CharacterSkin;
		// -1: no shield stance.
		public int ShieldPos = -1;
		public bool controlShield;
		public bool RaccoonStealth;

		public Item[] armor = new Item[58];
		public Item[] dye = new Item[10];
		public Item[] inventory = new Item[58];
		public bool[] hideVisual = new bool[10];
		// 0 is "no armor in this slot".
		public int head;
		public int body;
		public int legs;
		public int wings;
		public int selectedItem;
		public sbyte handon;
		public sbyte handoff;
		public sbyte back;
		public sbyte front;
		public sbyte shoe;
		public sbyte waist;
		public sbyte shield;
		public sbyte neck;
		public sbyte face;
		public sbyte balloon;
		public int cMount;
		public int cMinecart;
		public Mount mount = new Mount();

		// Frames are 40 x 56 cells of a sheet 20 frames tall; Y / 56 is the frame number.
		public Rectangle bodyFrame = new Rectangle(0, 0, 40, 56);
		public Rectangle legFrame = new Rectangle(0, 0, 40, 56);
		public Vector2 bodyPosition;
		public Vector2 headPosition;
		public Vector2 legPosition;
		public Vector2 itemLocation;
		public float bodyRotation;
		public float headRotation;
		public float legRotation;
		public float itemRotation;
		public int itemAnimation;
		public Vector2[] itemFlamePos = new Vector2[7];
		public float gravDir = 1f;
		public float gfxOffY;
		public float ghostFade;
		public float stealth = 1f;
		// -1: none, for the carpet frame, the gem and the held projectile.
		public int carpetFrame = -1;
		public int gem = -1;
		public int heldProj = -1;
		public int wingFrame;
		public int pulleyFrame;
		public int pulleyDir;
		public int iceBarrierFrame;
		public int beetleFrame;
		public int miscCounter;
		// grappling[0] == -1: not hooked to anything.
		public int[] grappling = new int[] { -1 };

		public bool dead;
		public bool invis;
		public bool merman;
		public bool forceMerman;
		public bool hideMerman;
		public bool wereWolf;
		public bool hideWolf;
		public bool socialGhost;
		public bool honey;
		public bool dryadWard;
		public bool poisoned;
		public bool venom;
		public bool onFire;
		public bool onFire2;
		public bool onFrostBurn;
		public bool burned;
		public bool dripping;
		public bool drippingSlime;
		public bool ichor;
		public bool electrified;
		public bool noItems;
		public bool blind;
		public bool bleed;
		public bool palladiumRegen;
		public bool loveStruck;
		public bool stinky;
		public bool shroomiteStealth;
		public bool setVortex;
		public bool webbed;
		public bool frozen;
		public bool iceBarrier;
		public bool beetleOffense;
		public bool beetleDefense;
		public bool pulley;
		public bool yoraiz0rDarkness;
		public bool wearsRobe;
		public bool turtleArmor;
		public int statLife = 100;
		public int statLifeMax2 = 100;
		public int nebulaLevelLife;
		public int nebulaLevelMana;
		public int nebulaLevelDamage;
		public int solarShields;
		public Vector2[] solarShieldPos = new Vector2[3];
		public int beetleOrbs;
		public Vector2[] beetlePos = new Vector2[3];
		public Vector2[] beetleVel = new Vector2[3];
		// While immune the sprite blinks: immuneAlpha (0 to 255) is how far it has faded.
		public bool immune;
		public int immuneAlpha;

		public bool frostBurn;
		public bool magmaStone;
		public bool magicQuiver;
		// Melee enchantment effect, 0 none or 1 to 8.
		public int meleeEnchant;
		// Counted anew each tick from the owner's minions.
		public int numMinions;
		public float slotsMinions;
		public int maxMinions = 1;

		public Player()
		{
			this.width = 20;
			this.height = 42;
			for (int i = 0; i < this.armor.Length; i++)
			{
				this.armor[i] = new Item();
			}
			for (int i = 0; i < this.dye.Length; i++)
			{
				this.dye[i] = new Item();
			}
			for (int i = 0; i < this.inventory.Length; i++)
			{
				this.inventory[i] = new Item();
			}
		}

		// The body variant decides the sex; changing it keeps the variant within the other half.
		public bool Male
		{
			get
			{
				return this.skinVariant < 4;
			}
			set
			{
				this.skinVariant = this.skinVariant % 4 + (value ? 0 : 4);
			}
		}

		// Reads the race itself, so it can never disagree with race.ID.
		public int RaceID
		{
			get
			{
				return this.race.ID;
			}
		}

		// The player this client plays.
		public bool IsLocalPlayer
		{
			get
			{
				return this.whoAmI == Main.myPlayer;
			}
		}

		public Vector2 Directions
		{
			get
			{
				return new Vector2((float)this.direction, this.gravDir);
			}
		}

		// No spell casting exists here, so the cast bar has nothing to show.
		public int GetStatusMode
		{
			get
			{
				return 0;
			}
		}

		public Color GetHairColor(bool useLighting = true)
		{
			if (!useLighting)
			{
				return this.hairColor;
			}
			return Lighting.GetColor((int)(this.Center.X / 16f), (int)((this.position.Y + (float)this.height * 0.25f) / 16f), this.hairColor);
		}

		// An afterimage (shadow 0 to 1) and the immunity blink both fade the colour; colours are premultiplied.
		public Color GetImmuneAlpha(Color newColor, float alphaReduction)
		{
			float visible = 1f - alphaReduction;
			if (this.immune)
			{
				visible *= (float)(255 - this.immuneAlpha) / 255f;
			}
			return newColor * visible;
		}

		// Armor and glow colours blink and fade like the body.
		public Color GetImmuneAlphaPure(Color newColor, float alphaReduction)
		{
			return this.GetImmuneAlpha(newColor, alphaReduction);
		}

		// The standing pose is frame 0 of the body and leg sheets.
		public void PlayerFrame()
		{
			this.bodyFrame.Y = 0;
			this.legFrame.Y = 0;
		}
	}
}
