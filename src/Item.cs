/*
 * Holds an item's kind, stack, look and equipment sprites, with static per-type drawing flags, two
 * colour helpers and a banner-to-NPC lookup. GetAlpha and GetColor are pure functions of the light
 * passed in and the item's own alpha or tint. They do not call each other, so a caller wanting
 * both effects applies one to the result of the other. BannerToNPC is static, reads no fields and
 * shares no state with the rest of the class. The static arrays are indexed by item type, while
 * the instance fields describe one item.
 */
using Microsoft.Xna.Framework;
using Terraria.ID;

namespace Terraria
{
	/// <summary>
	/// Item 物品
	/// </summary>
	public partial class Item : Entity
	{
		// Per item type: drawn as a staff (held at its end), and drawn as claws on the hands.
		public static bool[] staff = new bool[ItemID.Count];
		/// <summary>
		/// Like staff, this array has ItemID.Count entries, so valid indices run from 0 to
		/// ItemID.Count - 1 and any larger type throws when used as an index. Both arrays are
		/// static, so a flag set for one type applies to every Item of that type.
		/// </summary>
		public static bool[] claw = new bool[ItemID.Count];

		// 0 is no item.
		public int type;
		/// <summary>
		/// No bound is kept on stack here; nothing in this class keeps it positive or ties it to
		/// type.
		/// </summary>
		public int stack;
		/// <summary>
		/// Starts at 1f, unlike the other numeric fields, which start at their default of zero.
		/// </summary>
		public float scale = 1f;
		// 0 opaque to 255 invisible.
		public int alpha;
		// A tint; Transparent leaves the light as it is.
		public Color color;
		// -1: no glow mask, else a Main.glowMaskTexture index.
		public short glowMask = -1;
		/// <summary>
		/// The fields from flame through ranged are plain flags and style numbers with no checks in
		/// this class; none of them is read by the methods shown here.
		/// </summary>
		public bool flame;
		public int holdStyle;
		public int useStyle;
		public bool noUseGraphic;
		public bool noWet;
		public bool ranged;
		// A dye's id; 0 for items that are not dyes.
		public byte dye;
		// The mod's shields, drawn while the shield key is held.
		public bool Shield;
		// The equipment sprite each slot shows; 0 none (-1 and 127 for a shield mean the item's own art).
		public sbyte handOnSlot;
		/// <summary>
		/// The slot fields from handOffSlot through balloonSlot follow the rule in the comment
		/// above and start at 0, meaning no sprite.
		/// </summary>
		public sbyte handOffSlot;
		public sbyte backSlot;
		public sbyte frontSlot;
		public sbyte shoeSlot;
		public sbyte waistSlot;
		public sbyte wingSlot;
		/// <summary>
		/// This is the only slot field with a nonzero start, -1; with sbyte, 127 is also the
		/// largest value the field can hold.
		/// </summary>
		public sbyte shieldSlot = -1;
		public sbyte neckSlot;
		public sbyte faceSlot;
		public sbyte balloonSlot;

		// The item under that light, faded by its alpha.
		public Color GetAlpha(Color newColor)
		{
			// Scales every channel, alpha included, by (255 - alpha) / 255. Alpha 0 gives factor 1
			// and the colour unchanged. Alpha 255 gives factor 0 and a fully transparent black.
			// Alpha 51 gives 204/255 = 0.8, so white (255,255,255,255) becomes (204,204,204,204).
			return newColor * ((float)(255 - this.alpha) / 255f);
		}

		// The item under that light, tinted by its colour.
		public Color GetColor(Color newColor)
		{
			// Multiplying by Transparent, whose channels are all zero, would blank the light, so
			// the equality check treats that exact value as having no tint. Any other colour, even
			// one with zero alpha but nonzero RGB, is not equal and takes the multiply path.
			if (this.color == Color.Transparent)
			{
				return newColor;
			}
			// Every tint except the exact Transparent value goes through Utils.MultiplyRGBA, with
			// the light first and the item's colour second.
			return Utils.MultiplyRGBA(newColor, this.color);
		}

        /// <summary>
		/// 根据旗帜编号获取对应的 NPC 编号
		/// </summary>
		/// <param name="i">旗帜编号</param>
		/// <returns>NPC 编号，没有对应时为 0</returns>
		public static int BannerToNPC(int i)
		{
			// Starting at 0 means any banner number without a case returns 0. That covers 0,
			// negative numbers, anything above 250 and the gaps 93, 94, 181, 182, 194, 200 and
			// 220.
			var result = 0;

			// A flat lookup from banner number to NPC type with no arithmetic between them, so
			// each pair must be edited on its own. For example, BannerToNPC(1) goes to case 1 and
			// returns 102, while BannerToNPC(93) matches no case and returns 0.
			switch (i)
			{
				case 1:
					result = 102;
					break;
				case 2:
					result = 250;
					break;
				case 3:
					result = 257;
					break;
				case 4:
					result = 69;
					break;
				case 5:
					result = 157;
					break;
				case 6:
					result = 77;
					break;
				case 7:
					result = 49;
					break;
				case 8:
					result = 74;
					break;
				case 9:
					result = 163;
					break;
				case 10:
					result = 241;
					break;
				case 11:
					result = 242;
					break;
				case 12:
					result = 239;
					break;
				case 13:
					result = 39;
					break;
				case 14:
					result = 46;
					break;
				case 15:
					result = 120;
					break;
				case 16:
					result = 85;
					break;
				case 17:
					result = 109;
					break;
				case 18:
					result = 47;
					break;
				case 19:
					result = 57;
					break;
				case 20:
					result = 67;
					break;
				case 21:
					result = 173;
					break;
				case 22:
					result = 179;
					break;
				case 23:
					result = 83;
					break;
				case 24:
					result = 62;
					break;
				case 25:
					result = 2;
					break;
				case 26:
					result = 177;
					break;
				case 27:
					result = 6;
					break;
				case 28:
					result = 84;
					break;
				case 29:
					result = 161;
					break;
				case 30:
					result = 181;
					break;
				case 31:
					result = 182;
					break;
				case 32:
					result = 224;
					break;
				case 33:
					result = 226;
					break;
				case 34:
					result = 162;
					break;
				case 35:
					result = 259;
					break;
				case 36:
					result = 256;
					break;
				case 37:
					result = 122;
					break;
				case 38:
					result = 27;
					break;
				case 39:
					result = 29;
					break;
				case 40:
					result = 26;
					break;
				case 41:
					result = 73;
					break;
				case 42:
					result = 28;
					break;
				case 43:
					result = 55;
					break;
				case 44:
					result = 48;
					break;
				case 45:
					result = 60;
					break;
				case 46:
					result = 174;
					break;
				case 47:
					result = 42;
					break;
				case 48:
					result = 169;
					break;
				case 49:
					result = 206;
					break;
				case 50:
					result = 24;
					break;
				case 51:
					result = 63;
					break;
				case 52:
					result = 236;
					break;
				case 53:
					result = 199;
					break;
				case 54:
					result = 43;
					break;
				case 55:
					result = 23;
					break;
				case 56:
					result = 205;
					break;
				case 57:
					result = 78;
					break;
				case 58:
					result = 258;
					break;
				case 59:
					result = 252;
					break;
				case 60:
					result = 170;
					break;
				case 61:
					result = 58;
					break;
				case 62:
					result = 212;
					break;
				case 63:
					result = 75;
					break;
				case 64:
					result = 223;
					break;
				case 65:
					result = 253;
					break;
				case 66:
					result = 65;
					break;
				case 67:
					result = 21;
					break;
				case 68:
					result = 32;
					break;
				case 69:
					result = 1;
					break;
				case 70:
					result = 185;
					break;
				case 71:
					result = 164;
					break;
				case 72:
					result = 254;
					break;
				case 73:
					result = 166;
					break;
				case 74:
					result = 153;
					break;
				case 75:
					result = 141;
					break;
				case 76:
					result = 225;
					break;
				case 77:
					result = 86;
					break;
				case 78:
					result = 158;
					break;
				case 79:
					result = 61;
					break;
				case 80:
					result = 196;
					break;
				case 81:
					result = 104;
					break;
				case 82:
					result = 155;
					break;
				case 83:
					result = 98;
					break;
				case 84:
					result = 10;
					break;
				case 85:
					result = 82;
					break;
				case 86:
					result = 87;
					break;
				case 87:
					result = 3;
					break;
				case 88:
					result = 175;
					break;
				case 89:
					result = 197;
					break;
				case 90:
					// Banner 90 gives -6, the first of several negative results. A caller that
					// treats 0 as no match must still accept negative ids and must not test only
					// for a positive value.
					result = -6;
					break;
				case 91:
					result = 273;
					break;
				case 92:
					result = 379;
					break;
				// The cases jump from 92 to 95, so banners 93 and 94 fall through and return 0.
				case 95:
					result = 287;
					break;
				case 96:
					result = 101;
					break;
				case 97:
					result = 217;
					break;
				case 98:
					result = 168;
					break;
				case 99:
					result = 81;
					break;
				case 100:
					result = 94;
					break;
				case 101:
					result = 183;
					break;
				case 102:
					result = 34;
					break;
				case 103:
					result = 218;
					break;
				case 104:
					result = 7;
					break;
				case 105:
					result = 285;
					break;
				case 106:
					result = 52;
					break;
				case 107:
					result = 71;
					break;
				case 108:
					result = 288;
					break;
				case 109:
					result = 350;
					break;
				case 110:
					result = 347;
					break;
				case 111:
					result = 251;
					break;
				case 112:
					result = 352;
					break;
				case 113:
					result = 316;
					break;
				case 114:
					result = 93;
					break;
				case 115:
					result = 289;
					break;
				case 116:
					result = 152;
					break;
				case 117:
					result = 342;
					break;
				case 118:
					result = 111;
					break;
				case 119:
					// Another negative result: banner 119 gives -3. The other negative results are
					// 131 giving -10, 151 giving -4, 155 giving -7, 159 giving -8 and 183 giving
					// -9.
					result = -3;
					break;
				case 120:
					result = 315;
					break;
				case 121:
					result = 277;
					break;
				case 122:
					result = 329;
					break;
				case 123:
					result = 304;
					break;
				case 124:
					result = 150;
					break;
				case 125:
					result = 243;
					break;
				case 126:
					result = 147;
					break;
				case 127:
					result = 268;
					break;
				case 128:
					result = 137;
					break;
				case 129:
					result = 138;
					break;
				case 130:
					result = 51;
					break;
				case 131:
					// Banner 131 gives -10, the lowest value this switch returns.
					result = -10;
					break;
				case 132:
					result = 351;
					break;
				case 133:
					result = 219;
					break;
				case 134:
					result = 151;
					break;
				case 135:
					result = 59;
					break;
				case 136:
					result = 381;
					break;
				case 137:
					result = 388;
					break;
				case 138:
					result = 386;
					break;
				case 139:
					result = 389;
					break;
				case 140:
					result = 385;
					break;
				case 141:
					result = 383;
					break;
				case 142:
					result = 382;
					break;
				case 143:
					result = 390;
					break;
				case 144:
					result = 387;
					break;
				case 145:
					result = 144;
					break;
				case 146:
					result = 16;
					break;
				case 147:
					result = 283;
					break;
				case 148:
					result = 348;
					break;
				case 149:
					result = 290;
					break;
				case 150:
					result = 148;
					break;
				case 151:
					result = -4;
					break;
				case 152:
					result = 330;
					break;
				case 153:
					result = 140;
					break;
				case 154:
					result = 341;
					break;
				case 155:
					result = -7;
					break;
				case 156:
					result = 281;
					break;
				case 157:
					result = 244;
					break;
				case 158:
					result = 301;
					break;
				case 159:
					result = -8;
					break;
				case 160:
					result = 172;
					break;
				case 161:
					result = 269;
					break;
				case 162:
					result = 305;
					break;
				case 163:
					result = 391;
					break;
				case 164:
					result = 110;
					break;
				case 165:
					result = 293;
					break;
				case 166:
					result = 291;
					break;
				case 167:
					result = 121;
					break;
				case 168:
					result = 56;
					break;
				case 169:
					result = 145;
					break;
				case 170:
					result = 143;
					break;
				case 171:
					result = 184;
					break;
				case 172:
					result = 204;
					break;
				case 173:
					result = 326;
					break;
				case 174:
					result = 221;
					break;
				case 175:
					result = 292;
					break;
				case 176:
					result = 53;
					break;
				case 177:
					result = 45;
					break;
				case 178:
					result = 44;
					break;
				case 179:
					result = 167;
					break;
				case 180:
					result = 380;
					break;
				// The cases jump from 180 to 183, so banners 181 and 182 return 0.
				case 183:
					result = -9;
					break;
				case 184:
					result = 343;
					break;
				case 185:
					result = 338;
					break;
				case 186:
					result = 471;
					break;
				case 187:
					result = 498;
					break;
				case 188:
					result = 496;
					break;
				case 189:
					result = 494;
					break;
				case 190:
					result = 462;
					break;
				case 191:
					result = 461;
					break;
				case 192:
					result = 468;
					break;
				case 193:
					result = 477;
					break;
				// Case 194 is absent, so that banner returns 0 while 193 and 195 are mapped.
				case 195:
					result = 469;
					break;
				case 196:
					result = 460;
					break;
				case 197:
					result = 466;
					break;
				case 198:
					result = 467;
					break;
				case 199:
					result = 463;
					break;
				// Case 200 is absent, so banner 200 returns 0.
				case 201:
					result = 480;
					break;
				case 202:
					result = 481;
					break;
				case 203:
					result = 483;
					break;
				case 204:
					result = 482;
					break;
				case 205:
					result = 489;
					break;
				case 206:
					result = 490;
					break;
				case 207:
					result = 513;
					break;
				case 208:
					result = 510;
					break;
				case 209:
					result = 509;
					break;
				case 210:
					result = 508;
					break;
				case 211:
					result = 524;
					break;
				case 212:
					result = 529;
					break;
				case 213:
					result = 533;
					break;
				case 214:
					result = 532;
					break;
				case 215:
					result = 530;
					break;
				case 216:
					result = 411;
					break;
				case 217:
					result = 402;
					break;
				case 218:
					result = 407;
					break;
				case 219:
					result = 409;
					break;
				// Case 220 is absent, so banner 220 returns 0 while 219 and 221 are mapped.
				case 221:
					result = 405;
					break;
				case 222:
					result = 418;
					break;
				case 223:
					result = 417;
					break;
				case 224:
					result = 412;
					break;
				case 225:
					result = 416;
					break;
				case 226:
					result = 415;
					break;
				case 227:
					result = 419;
					break;
				case 228:
					result = 424;
					break;
				case 229:
					result = 421;
					break;
				case 230:
					result = 420;
					break;
				case 231:
					result = 423;
					break;
				case 232:
					result = 428;
					break;
				case 233:
					result = 426;
					break;
				case 234:
					result = 427;
					break;
				case 235:
					result = 429;
					break;
				case 236:
					result = 425;
					break;
				case 237:
					result = 216;
					break;
				case 238:
					result = 214;
					break;
				case 239:
					result = 213;
					break;
				case 240:
					result = 215;
					break;
				case 241:
					result = 520;
					break;
				case 242:
					result = 156;
					break;
				case 243:
					result = 64;
					break;
				case 244:
					result = 103;
					break;
				case 245:
					result = 79;
					break;
				case 246:
					result = 80;
					break;
				case 247:
					result = 31;
					break;
				case 248:
					result = 154;
					break;
				case 249:
					result = 537;
					break;
				// 250 is the highest banner number handled; any larger input keeps the initial 0.
				case 250:
					result = 220;
					break;
			}

			// Each call returns the value set by at most one case. Nothing is changed or cached,
			// so the same banner number always gives the same result.
			return result;
		}
	}
}
