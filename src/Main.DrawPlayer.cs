/*
 * Renders one player for a frame in two phases: it first collects every sprite layer into the
 * shared playerDrawData list in back-to-front order, then walks that list and draws it. Before any
 * layer is added, the method works out dye shader ids, lit colors, buff tints, armor glow colors
 * and stealth fades. It also spawns status dust and gore and records their indices in
 * playerDrawDust and playerDrawGore. Layers then follow in a fixed order: mount back, carpet,
 * wings, body, legs, head and hair, accessories, held item, arms and overlays. A nonzero rotation
 * turns the collected layers, dust and gore about rotationOrigin. The closing loop applies the
 * armor or hair shader for each layer and draws the held projectile at a recorded position in the
 * sequence.
 */
using NTModded;
using System;
using ISmooth;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Terraria;
using Terraria.DataStructures;
using Terraria.Graphics.Shaders;
using Terraria.ID;
using Terraria.UI;

namespace Terraria
{
	public partial class Main : Game
	{
		/// <summary>
		/// Every screen position is Position minus screenPosition, so a caller can draw the player
		/// somewhere other than drawPlayer.position. shadow is 0 for the ordinary pass; any other
		/// value marks an afterimage pass, which skips dust, gore, the held item and most overlays,
		/// and a positive value also makes skin, hair and eyes transparent. When rotation is
		/// nonzero, every collected layer not flagged ignorePlayerRotation is turned about Position
		/// plus rotationOrigin on screen, and the recorded dust and gore are turned about
		/// drawPlayer.position plus rotationOrigin in the world.
		/// </summary>
		public void DrawPlayer(Player drawPlayer, Vector2 Position, float rotation, Vector2 rotationOrigin, float shadow = 0f)
		{
			// Scratch struct that is rebuilt for each layer and then added to playerDrawData; the
			// list stores a copy, so reusing the variable does not disturb earlier entries.
			Terraria.DataStructures.DrawData drawData = default(Terraria.DataStructures.DrawData);
			// Index in playerDrawData before which the held projectile is drawn in the final loop.
			// It stays -1 when no projectile should be drawn, and because the loop index starts at
			// 0, -1 never matches.
			int num = -1;
			// These three lists are shared fields, so they must be emptied before anything is
			// recorded; otherwise the rotation step and the final loop would also move or draw
			// entries left over from the previous player.
			playerDrawData.Clear();
			playerDrawDust.Clear();
			playerDrawGore.Clear();
			// Moves the item location into the frame of the given Position by adding the item's
			// offset from the player's real position. Example: Position (100,200), position
			// (90,190), itemLocation (110,205) give (120,215). Every held item and claw layer is
			// placed from this value.
			Vector2 value = Position + (drawPlayer.itemLocation - drawPlayer.position);
			// Number of pixels cut from the left of the body armor and armor arm source
			// rectangles. It becomes nonzero only when a back accessory is drawn together with a
			// front accessory numbered 1 to 4.
			int num18 = 0;
			bool drawingPlayerHead = false;
			bool wingsDrawBack = false;
			bool flag3 = false;
			int skinVariant = drawPlayer.skinVariant;
			// For these body armor ids the skin layers 5 and 9 (and 7 when wingsDrawBack is set)
			// are drawn along with the armor, instead of the plain shirt and bare-skin layers
			// drawn when no body armor is worn.
			if (drawPlayer.body == 77 || drawPlayer.body == 103 || drawPlayer.body == 41 || drawPlayer.body == 99 || drawPlayer.body == 55 || drawPlayer.body == 11 || drawPlayer.body == 12 || drawPlayer.body == 28 || drawPlayer.body == 14 || drawPlayer.body == 43 || drawPlayer.body == 15 || drawPlayer.body == 53 || drawPlayer.body == 250 || drawPlayer.body == 48 || drawPlayer.body == 39 || drawPlayer.body == 140 || drawPlayer.body == 38 || drawPlayer.body == 56 || drawPlayer.body == 106 || drawPlayer.body == 44 || drawPlayer.body == 52 || drawPlayer.body == 53 || drawPlayer.body == 68 || drawPlayer.body == 81 || drawPlayer.body == 85 || drawPlayer.body == 88 || drawPlayer.body == 98 || drawPlayer.body == 86 || drawPlayer.body == 87 || drawPlayer.body == 99 || drawPlayer.body == 165 || drawPlayer.body == 166 || drawPlayer.body == 167 || drawPlayer.body == 171 || drawPlayer.body == 45 || drawPlayer.body == 168 || drawPlayer.body == 169 || drawPlayer.body == 42 || drawPlayer.body == 180 || drawPlayer.body == 181 || drawPlayer.body == 183 || drawPlayer.body == 186 || drawPlayer.body == 187 || drawPlayer.body == 188 || drawPlayer.body == 64 || drawPlayer.body == 189 || drawPlayer.body == 190 || drawPlayer.body == 192)
			{
				drawingPlayerHead = true;
			}
			// Adds the skin layer 7 just before layer 9 in the arm pass for these body ids; it
			// only matters when drawingPlayerHead is also true.
			if (drawPlayer.body == 99 || drawPlayer.body == 98 || drawPlayer.body == 28 || drawPlayer.body == 167 || drawPlayer.body == 171 || drawPlayer.body == 183 || drawPlayer.body == 190 || drawPlayer.body == 192)
			{
				wingsDrawBack = true;
			}
			// Held projectiles of these three types are drawn after the arm and claw layers
			// instead of before the held item. The check runs only in the normal pass, because
			// afterimage passes never draw the projectile.
			if (drawPlayer.heldProj >= 0 && shadow == 0f)
			{
				int type = projectile[drawPlayer.heldProj].type;
				if (type == 460 || type == 535 || type == 600)
				{
					flag3 = true;
				}
			}
			bool flag4 = false;
			// For these head armor ids, the normal hair texture is drawn once behind everything
			// and again after the head armor, so hair shows both behind and in front of the
			// helmet.
			if (drawPlayer.head == 58 || drawPlayer.head == 12 || drawPlayer.head == 28 || drawPlayer.head == 61 || drawPlayer.head == 97 || drawPlayer.head == 106 || drawPlayer.head == 113 || drawPlayer.head == 116 || drawPlayer.head == 119 || drawPlayer.head == 133 || drawPlayer.head == 138 || drawPlayer.head == 139 || drawPlayer.head == 163 || drawPlayer.head == 178 || drawPlayer.head == 181 || drawPlayer.head == 189)
			{
				flag4 = true;
			}
			bool flag5 = false;
			// For these head armor ids, the alternate hair texture playerHairAltTexture is used in
			// place of the normal one, both behind the body and just before the head armor.
			if (drawPlayer.head == 161 || drawPlayer.head == 14 || drawPlayer.head == 15 || drawPlayer.head == 53 || drawPlayer.head == 54 || drawPlayer.head == 21 || drawPlayer.head == 24 || drawPlayer.head == 25 || drawPlayer.head == 26 || drawPlayer.head == 48 || drawPlayer.head == 44 || drawPlayer.head == 105 || drawPlayer.head == 56 || drawPlayer.head == 59 || drawPlayer.head == 60 || drawPlayer.head == 67 || drawPlayer.head == 68 || drawPlayer.head == 82 || drawPlayer.head == 114 || drawPlayer.head == 121 || drawPlayer.head == 126 || drawPlayer.head == 135 || drawPlayer.head == 136 || drawPlayer.head == 140 || drawPlayer.head == 145 || drawPlayer.head == 158 || drawPlayer.head == 159 || drawPlayer.head == 184 || drawPlayer.head == 190 || drawPlayer.head == 92)
			{
				flag5 = true;
			}
			// When one of these three face accessories is worn, the hair frame height is set to 0
			// further down, so no hair layer that uses that frame shows.
			bool faceHidesHair = drawPlayer.face == 4 || drawPlayer.face == 3 || drawPlayer.face == 2;
			// Hair layers store this value negated in DrawData.shader, and the final loop uses the
			// sign to tell a hair dye (negative) from an armor dye (zero or positive).
			int hairDye = drawPlayer.hairDye;
			// With no head armor and no hair dye, the value is forced to 1 so that hair layers get
			// shader -1. The final loop then takes its head == 0 branch and applies the head dye
			// num8. A 0 here would give shader 0, which the loop treats as armor shader 0 instead.
			if (drawPlayer.head == 0 && hairDye == 0)
			{
				hairDye = 1;
			}
			// Position is a by-value Vector2 parameter, so this lift by the mount offset changes
			// only this call's copy. Every layer built after this point sits higher by that
			// amount.
			float mount = (float)drawPlayer.mount.PlayerOffset;
			Position.Y -= mount;
			// Dye shader ids from dye slots 0, 1 and 2; they are applied to the head armor (num8),
			// the body armor, arms and body-tied effects (num9), and the leg armor (num10). An
			// empty slot leaves the id at 0.
			int num8 = 0;
			if (drawPlayer.dye[0] != null)
			{
				num8 = (int)drawPlayer.dye[0].dye;
			}
			int num9 = 0;
			if (drawPlayer.dye[1] != null)
			{
				num9 = (int)drawPlayer.dye[1].dye;
			}
			int num10 = 0;
			if (drawPlayer.dye[2] != null)
			{
				num10 = drawPlayer.dye[2].dye;
			}
			// A robe is drawn through the leg armor layer, so that layer takes the body dye and
			// both garments match.
			if (drawPlayer.wearsRobe)
			{
				num10 = num9;
			}
			// Per-category accessory dye ids (hands on, hands off, back, front, shoes, waist,
			// shield, neck, face, balloon, wings, and the item checked by type at the end), filled
			// by the scan below and later copied into each accessory layer's shader.
			int num11 = 0;
			int num12 = 0;
			int num13 = 0;
			int num14 = 0;
			int num15 = 0;
			int num16 = 0;
			int num17 = 0;
			int num19 = 0;
			int num20 = 0;
			int num21 = 0;
			int num22 = 0;
			int num23 = 0;
			// Scans armor indexes 0 to 57, pairing index i with dye slot i % 10; for example,
			// index 13 uses dye slot 3. An index counts only if its dye slot and item exist, the
			// item has a type and stack, and either i is 10 or more, its slot's visual is not
			// hidden, it has a wing slot, or it is type 934. Later indexes overwrite earlier ones,
			// so an index in the 10s beats the matching one in the 0s. Each slot range checked
			// inside matches the range used below when loading and drawing that accessory.
			for (int i = 0; i < 58; i++)
			{
				int num24 = i % 10;
				if (drawPlayer.dye[num24] != null && drawPlayer.armor[i].type > 0 && drawPlayer.armor[i].stack > 0 && (i / 10 >= 1 || !drawPlayer.hideVisual[num24] || drawPlayer.armor[i].wingSlot > 0 || drawPlayer.armor[i].type == 934))
				{
					if (drawPlayer.armor[i].handOnSlot > 0 && drawPlayer.armor[i].handOnSlot < 20)
					{
						num11 = drawPlayer.dye[num24].dye;
					}
					if (drawPlayer.armor[i].handOffSlot > 0 && drawPlayer.armor[i].handOffSlot < 12)
					{
						num12 = drawPlayer.dye[num24].dye;
					}
					if (drawPlayer.armor[i].backSlot > 0 && drawPlayer.armor[i].backSlot < 10)
					{
						num13 = drawPlayer.dye[num24].dye;
					}
					if (drawPlayer.armor[i].frontSlot > 0 && drawPlayer.armor[i].frontSlot < 5)
					{
						num14 = drawPlayer.dye[num24].dye;
					}
					if (drawPlayer.armor[i].shoeSlot > 0 && drawPlayer.armor[i].shoeSlot < 9)
					{
						num15 = drawPlayer.dye[num24].dye;
					}
					if (drawPlayer.armor[i].waistSlot > 0 && drawPlayer.armor[i].waistSlot < 12)
					{
						num16 = drawPlayer.dye[num24].dye;
					}
					if (drawPlayer.armor[i].shieldSlot > 0 && drawPlayer.armor[i].shieldSlot < 6)
					{
						num17 = drawPlayer.dye[num24].dye;
					}
					if (drawPlayer.armor[i].neckSlot > 0 && drawPlayer.armor[i].neckSlot < 9)
					{
						num19 = drawPlayer.dye[num24].dye;
					}
					if (drawPlayer.armor[i].faceSlot > 0 && drawPlayer.armor[i].faceSlot < 9)
					{
						num20 = drawPlayer.dye[num24].dye;
					}
					if (drawPlayer.armor[i].balloonSlot > 0 && drawPlayer.armor[i].balloonSlot < 5)
					{
						num21 = drawPlayer.dye[num24].dye;
					}
					if (drawPlayer.armor[i].wingSlot > 0 && drawPlayer.armor[i].wingSlot < 47)
					{
						num22 = drawPlayer.dye[num24].dye;
					}
					if (drawPlayer.armor[i].type == 934)
					{
						num23 = drawPlayer.dye[num24].dye;
					}
				}
			}
			// Mount.currentShader is static and must be set before the mount.Draw calls below. A
			// cart uses the minecart dye, any other mount uses the mount dye, and no mount clears
			// it to 0.
			if (drawPlayer.mount.Active)
			{
				Mount.currentShader = ((!drawPlayer.mount.Cart) ? drawPlayer.cMount : drawPlayer.cMinecart);
			}
			else
			{
				Mount.currentShader = 0;
			}
			// dir is the flip used for body, armor and accessory layers, and dir2 is used for the
			// held item. Both are overwritten from gravity and facing below, and dir2 may be
			// changed again for certain items.
			SpriteEffects dir = SpriteEffects.None;
			SpriteEffects dir2 = SpriteEffects.FlipHorizontally;
			// Every Lighting.GetColor call turns world pixels into tile coordinates by dividing by
			// 16, sampling at horizontal center and at a quarter (head), half (body) or
			// three-quarter (legs) of the height. Example: Position (1600,800), width 20, height
			// 42 gives tile x (1600+10)/16 = 100 and head row (800+10.5)/16 = 50. Hair, head, eyes
			// and skin use GetImmuneAlpha; clothing and armor (the Pure colors) use
			// GetImmuneAlphaPure.
			Color immuneAlpha = drawPlayer.GetImmuneAlpha(drawPlayer.GetHairColor(true), shadow);
			Color immuneAlpha2 = drawPlayer.GetImmuneAlpha(Lighting.GetColor((int)((double)(Position.X + (float)drawPlayer.width * 0.5) / 16.0), (int)((double)(Position.Y + (float)drawPlayer.height * 0.25) / 16.0), Color.White), shadow);
			Color immuneAlpha3 = drawPlayer.GetImmuneAlpha(Lighting.GetColor((int)((double)(Position.X + (float)drawPlayer.width * 0.5) / 16.0), (int)((double)(Position.Y + (float)drawPlayer.height * 0.25) / 16.0), drawPlayer.eyeColor), shadow);
			Color immuneAlpha4 = drawPlayer.GetImmuneAlpha(Lighting.GetColor((int)((double)(Position.X + (float)drawPlayer.width * 0.5) / 16.0), (int)((double)(Position.Y + (float)drawPlayer.height * 0.25) / 16.0), drawPlayer.skinColor), shadow);
			Color immuneAlpha5 = drawPlayer.GetImmuneAlpha(Lighting.GetColor((int)((double)(Position.X + (float)drawPlayer.width * 0.5) / 16.0), (int)((double)(Position.Y + (float)drawPlayer.height * 0.5) / 16.0), drawPlayer.skinColor), shadow);
			Color immuneAlpha6 = drawPlayer.GetImmuneAlpha(Lighting.GetColor((int)((double)(Position.X + (float)drawPlayer.width * 0.5) / 16.0), (int)((double)(Position.Y + (float)drawPlayer.height * 0.75) / 16.0), drawPlayer.skinColor), shadow);
			Color immuneAlphaPure = drawPlayer.GetImmuneAlphaPure(Lighting.GetColor((int)((double)(Position.X + (float)drawPlayer.width * 0.5) / 16.0), (int)((double)(Position.Y + (float)drawPlayer.height * 0.5) / 16.0), drawPlayer.shirtColor), shadow);
			Color immuneAlphaPure2 = drawPlayer.GetImmuneAlphaPure(Lighting.GetColor((int)((double)(Position.X + (float)drawPlayer.width * 0.5) / 16.0), (int)((double)(Position.Y + (float)drawPlayer.height * 0.5) / 16.0), drawPlayer.underShirtColor), shadow);
			Color immuneAlphaPure3 = drawPlayer.GetImmuneAlphaPure(Lighting.GetColor((int)((double)(Position.X + (float)drawPlayer.width * 0.5) / 16.0), (int)((double)(Position.Y + (float)drawPlayer.height * 0.75) / 16.0), drawPlayer.pantsColor), shadow);
			Color immuneAlphaPure4 = drawPlayer.GetImmuneAlphaPure(Lighting.GetColor((int)((double)(Position.X + (float)drawPlayer.width * 0.5) / 16.0), (int)((double)(Position.Y + (float)drawPlayer.height * 0.75) / 16.0), drawPlayer.shoeColor), shadow);
			Color immuneAlphaPure5 = drawPlayer.GetImmuneAlphaPure(Lighting.GetColor((int)((double)(Position.X + (float)drawPlayer.width * 0.5) / 16.0), (int)((double)((float)((double)Position.Y + (double)drawPlayer.height * 0.25) / 16f)), Color.White), shadow);
			Color immuneAlphaPure6 = drawPlayer.GetImmuneAlphaPure(Lighting.GetColor((int)((double)(Position.X + (float)drawPlayer.width * 0.5) / 16.0), (int)((double)(Position.Y + (float)drawPlayer.height * 0.5) / 16.0), Color.White), shadow);
			// Copy of the body armor color taken before any glow override or set-bonus dimming
			// changes immuneAlphaPure6, so the mount layers that use it keep the plain lit color;
			// only the stealth fades below still scale it.
			Color immuneAlphaPure7 = immuneAlphaPure6;
			Color immuneAlphaPure8 = drawPlayer.GetImmuneAlphaPure(Lighting.GetColor((int)((double)(Position.X + (float)drawPlayer.width * 0.5) / 16.0), (int)((double)(Position.Y + (float)drawPlayer.height * 0.75) / 16.0), Color.White), shadow);
			// Fixed near-white, partly transparent tint shared by the behind-body and in-front
			// lightning layers.
			Color electrifiedColor = new Color(250, 250, 250, 100);
			// num25 to num28 count how many of head, body and legs belong to each of four armor
			// sets. num29 to num32 hold the glow mask texture index for head, body, arms and legs
			// (-1 means none), and color to color4 hold the matching glow tints.
			int num25 = 0;
			int num26 = 0;
			int num27 = 0;
			int num28 = 0;
			int num29 = -1;
			int num30 = -1;
			int num31 = -1;
			int num32 = -1;
			Color color = Color.Transparent;
			Color color2 = Color.Transparent;
			Color color3 = Color.Transparent;
			Color color4 = Color.Transparent;
			// Each of the three switches adds at most one to a set counter. Example: head 169,
			// body 175 and legs 110 leave num25 at 3, while a lone helmet 169 leaves it at 1.
			switch (drawPlayer.head)
			{
			case 169:
				num25++;
				break;
			case 170:
				num26++;
				break;
			case 171:
				num27++;
				break;
			default:
				if (drawPlayer.head == 189)
				{
					num28++;
				}
				break;
			}
			switch (drawPlayer.body)
			{
			case 175:
				num25++;
				break;
			case 176:
				num26++;
				break;
			case 177:
				num27++;
				break;
			default:
				if (drawPlayer.body == 190)
				{
					num28++;
				}
				break;
			}
			switch (drawPlayer.legs)
			{
			case 110:
				num25++;
				break;
			case 111:
				num26++;
				break;
			case 112:
				num27++;
				break;
			default:
				if (drawPlayer.legs == 140)
				{
					num28++;
				}
				break;
			}
			// Set glow brightness is 62.5 times (1 + count), cast to a byte. The piece itself
			// counts, so one piece gives 125 and a full set of three gives 250, while the alpha
			// stays 0. The other head ids here use a fixed glow mask and tint that do not depend
			// on a counter.
			if (drawPlayer.head == 169)
			{
				num29 = 15;
				byte b = (byte)(62.5f * (float)(1 + num25));
				color = new Color((int)b, (int)b, (int)b, 0);
			}
			else if (drawPlayer.head == 170)
			{
				num29 = 17;
				byte b2 = (byte)(62.5f * (float)(1 + num26));
				color = new Color((int)b2, (int)b2, (int)b2, 0);
			}
			else if (drawPlayer.head == 189)
			{
				// Besides its glow mask, this head replaces the lit head armor color with the set
				// brightness b3 at alpha 250, so the helmet no longer follows world lighting.
				num29 = 184;
				byte b3 = (byte)(62.5f * (float)(1 + num28));
				color = new Color((int)b3, (int)b3, (int)b3, 0);
				immuneAlphaPure5 = drawPlayer.GetImmuneAlphaPure(new Color((int)b3, (int)b3, (int)b3, 250), shadow);
			}
			else if (drawPlayer.head == 171)
			{
				// This head has no glow mask; only the armor color itself is replaced by the
				// brightness level, in the same way as for head 189.
				byte b4 = (byte)(62.5f * (float)(1 + num27));
				immuneAlphaPure5 = drawPlayer.GetImmuneAlphaPure(new Color((int)b4, (int)b4, (int)b4, 250), shadow);
			}
			else if (drawPlayer.head == 175)
			{
				num29 = 41;
				color = new Color(250, 250, 250, 0);
			}
			else if (drawPlayer.head == 193)
			{
				num29 = 209;
				color = new Color(250, 250, 250, 127);
			}
			else if (drawPlayer.head == 109)
			{
				num29 = 208;
				color = new Color(250, 250, 250, 0);
			}
			else if (drawPlayer.head == 178)
			{
				num29 = 96;
				color = new Color(250, 250, 250, 0);
			}
			// Body glow masks come in male and female variants, since body armor uses separate
			// textures per sex further down. num31 is the glow mask for the armor arm layer, drawn
			// after the held item.
			if (drawPlayer.body == 175)
			{
				if (drawPlayer.Male)
				{
					num30 = 128;
				}
				else
				{
					num30 = 129;
				}
				byte b5 = (byte)(62.5f * (float)(1 + num25));
				color2 = new Color((int)b5, (int)b5, (int)b5, 0);
			}
			else if (drawPlayer.body == 190)
			{
				if (drawPlayer.Male)
				{
					num30 = 185;
				}
				else
				{
					num30 = 186;
				}
				num31 = 188;
				byte b6 = (byte)(62.5f * (float)(1 + num28));
				color2 = new Color((int)b6, (int)b6, (int)b6, 0);
				color3 = new Color((int)b6, (int)b6, (int)b6, 0);
				immuneAlphaPure6 = drawPlayer.GetImmuneAlphaPure(new Color((int)b6, (int)b6, (int)b6, 250), shadow);
			}
			else if (drawPlayer.body == 176)
			{
				if (drawPlayer.Male)
				{
					num30 = 14;
				}
				else
				{
					num30 = 20;
				}
				num31 = 12;
				byte b7 = (byte)(62.5f * (float)(1 + num26));
				color2 = new Color((int)b7, (int)b7, (int)b7, 0);
				color3 = new Color((int)b7, (int)b7, (int)b7, 0);
			}
			else if (drawPlayer.body == 178)
			{
				num30 = 210;
				num31 = 211;
				color2 = new Color(250, 250, 250, 127);
				color3 = new Color(250, 250, 250, 127);
			}
			else if (drawPlayer.body == 177)
			{
				byte b8 = (byte)(62.5f * (float)(1 + num27));
				immuneAlphaPure6 = drawPlayer.GetImmuneAlphaPure(new Color((int)b8, (int)b8, (int)b8, 250), shadow);
			}
			else if (drawPlayer.body == 179)
			{
				if (drawPlayer.Male)
				{
					num30 = 42;
				}
				else
				{
					num30 = 43;
				}
				num31 = 44;
				color2 = new Color(250, 250, 250, 0);
				color3 = new Color(250, 250, 250, 0);
			}
			// The leg glow masks follow the same rules: legs 112 only brightens the leg armor
			// color, while legs 140 sets both a glow mask and the armor color.
			if (drawPlayer.legs == 111)
			{
				num32 = 17;
				byte b9 = (byte)(62.5f * (float)(1 + num26));
				color4 = new Color((int)b9, (int)b9, (int)b9, 0);
			}
			else if (drawPlayer.legs == 110)
			{
				num32 = 199;
				byte b10 = (byte)(62.5f * (float)(1 + num25));
				color4 = new Color((int)b10, (int)b10, (int)b10, 0);
			}
			else if (drawPlayer.legs == 112)
			{
				byte b11 = (byte)(62.5f * (float)(1 + num27));
				immuneAlphaPure8 = drawPlayer.GetImmuneAlphaPure(new Color((int)b11, (int)b11, (int)b11, 250), shadow);
			}
			else if (drawPlayer.legs == 142)
			{
				num32 = 212;
				color4 = new Color(250, 250, 250, 127);
			}
			else if (drawPlayer.legs == 140)
			{
				byte b12 = (byte)(62.5f * (1 + num28));
				num32 = 187;
				color4 = new Color((int)b12, (int)b12, (int)b12, 0);
				immuneAlphaPure8 = drawPlayer.GetImmuneAlphaPure(new Color((int)b12, (int)b12, (int)b12, 250), shadow);
			}
			// The glow tints go through the same immunity and afterimage adjustment as the armor
			// they sit on, so they blink and fade with it.
			color = drawPlayer.GetImmuneAlphaPure(color, shadow);
			color2 = drawPlayer.GetImmuneAlphaPure(color2, shadow);
			color3 = drawPlayer.GetImmuneAlphaPure(color3, shadow);
			color4 = drawPlayer.GetImmuneAlphaPure(color4, shadow);
			// Each texture is loaded only when its id falls inside the range checked here. The
			// draw code below uses the same bounds, so an id outside them is neither loaded nor
			// drawn. Hair is loaded without a range check.
			if (drawPlayer.head > 0 && drawPlayer.head < 193)
			{
				LoadArmorHead((int)drawPlayer.head);
			}
			if (drawPlayer.body > 0 && drawPlayer.body < 181)
			{
				LoadArmorBody((int)drawPlayer.body);
			}
			if (drawPlayer.legs > 0 && drawPlayer.legs < 157)
			{
				LoadArmorLegs((int)drawPlayer.legs);
			}
			if (drawPlayer.handon > 0 && drawPlayer.handon < 20)
			{
				LoadAccHandsOn((int)drawPlayer.handon);
			}
			if (drawPlayer.handoff > 0 && drawPlayer.handoff < 12)
			{
				LoadAccHandsOff((int)drawPlayer.handoff);
			}
			if (drawPlayer.back > 0 && drawPlayer.back < 10)
			{
				LoadAccBack((int)drawPlayer.back);
			}
			if (drawPlayer.front > 0 && drawPlayer.front < 5)
			{
				LoadAccFront((int)drawPlayer.front);
			}
			if (drawPlayer.shoe > 0 && drawPlayer.shoe < 9)
			{
				LoadAccShoes((int)drawPlayer.shoe);
			}
			if (drawPlayer.waist > 0 && drawPlayer.waist < 12)
			{
				LoadAccWaist((int)drawPlayer.waist);
			}
			if (drawPlayer.shield > 0 && drawPlayer.shield < 6)
			{
				LoadAccShield((int)drawPlayer.shield);
			}
			if (drawPlayer.neck > 0 && drawPlayer.neck < 9)
			{
				LoadAccNeck((int)drawPlayer.neck);
			}
			if (drawPlayer.face > 0 && drawPlayer.face < 9)
			{
				LoadAccFace((int)drawPlayer.face);
			}
			if (drawPlayer.balloon > 0 && drawPlayer.balloon < 5)
			{
				LoadAccBalloon((int)drawPlayer.balloon);
			}
			LoadHair((int)drawPlayer.hair);
			// For this armor set, the armor RGB is scaled by mouseTextColor / 200 - 0.3 (for
			// example 255 gives 0.975 and 200 gives 0.7), which makes the armor pulse with that
			// value. Afterimage passes use 0, which blacks out RGB but keeps alpha. The byte casts
			// truncate, so 250 times 0.975 becomes 243.
			if ((drawPlayer.head == 78 || drawPlayer.head == 79 || drawPlayer.head == 80) && drawPlayer.body == 105 && drawPlayer.legs == 47)
			{
				float num33 = mouseTextColor / 200f - 0.3f;
				if (shadow != 0f)
				{
					num33 = 0f;
				}
				immuneAlphaPure5.R = (byte)(immuneAlphaPure5.R * num33);
				immuneAlphaPure5.G = (byte)(immuneAlphaPure5.G * num33);
				immuneAlphaPure5.B = (byte)(immuneAlphaPure5.B * num33);
				immuneAlphaPure6.R = (byte)(immuneAlphaPure6.R * num33);
				immuneAlphaPure6.G = (byte)(immuneAlphaPure6.G * num33);
				immuneAlphaPure6.B = (byte)(immuneAlphaPure6.B * num33);
				immuneAlphaPure8.R = (byte)(immuneAlphaPure8.R * num33);
				immuneAlphaPure8.G = (byte)(immuneAlphaPure8.G * num33);
				immuneAlphaPure8.B = (byte)(immuneAlphaPure8.B * num33);
			}
			// For this armor set, the armor is scaled by 0.6 - ghostFade times 0.3: a ghostFade of
			// 0 gives 0.6 and 1 gives 0.3. Afterimages again get 0.
			if (drawPlayer.head == 193 && drawPlayer.body == 178 && drawPlayer.legs == 142)
			{
				float num34 = 0.6f - drawPlayer.ghostFade * 0.3f;
				if (shadow != 0f)
				{
					num34 = 0f;
				}
				immuneAlphaPure5.R = (byte)(immuneAlphaPure5.R * num34);
				immuneAlphaPure5.G = (byte)(immuneAlphaPure5.G * num34);
				immuneAlphaPure5.B = (byte)(immuneAlphaPure5.B * num34);
				immuneAlphaPure6.R = (byte)(immuneAlphaPure6.R * num34);
				immuneAlphaPure6.G = (byte)(immuneAlphaPure6.G * num34);
				immuneAlphaPure6.B = (byte)(immuneAlphaPure6.B * num34);
				immuneAlphaPure8.R = (byte)(immuneAlphaPure8.R * num34);
				immuneAlphaPure8.G = (byte)(immuneAlphaPure8.G * num34);
				immuneAlphaPure8.B = (byte)(immuneAlphaPure8.B * num34);
			}
			// A positive shadow hides hair, eyes and skin, so afterimages show only clothing and
			// armor through the Pure colors.
			if (shadow > 0f)
			{
				immuneAlpha6 = Color.Transparent;
				immuneAlpha5 = Color.Transparent;
				immuneAlpha4 = Color.Transparent;
				immuneAlpha = Color.Transparent;
				immuneAlpha3 = Color.Transparent;
				immuneAlpha2 = Color.Transparent;
			}
			// These four multipliers are passed to buffColor in the order num35, num38, num37,
			// num36 whenever one differs from 1. Each status scales some of them; num36 is never
			// changed here. Example: poisoned plus onFire leaves num35 at 0.65, num37 at 0.75 *
			// 0.6 = 0.45 and num38 at 0.7.
			float num35 = 1f;
			float num36 = 1f;
			float num37 = 1f;
			float num38 = 1f;
			// Status dust is spawned only in the normal pass, and each index is added to
			// playerDrawDust so the rotation step can move it with the player. Each honey dust is
			// added with a 1-in-30 chance per call.
			if (drawPlayer.honey && rand.Next(30) == 0 && shadow == 0f)
			{
				int num39 = Dust.NewDust(Position, drawPlayer.width, drawPlayer.height, 152, 0f, 0f, 0, default(Color), 1f);
				Main.dust[num39].velocity.Y = 0.3f;
				ref Vector2 velocity = ref Main.dust[num39].velocity;
				velocity.X *= 0.1f;
				Main.dust[num39].scale += (float)Main.rand.Next(3, 4) * 0.1f;
				Main.dust[num39].alpha = 100;
				Main.dust[num39].noGravity = true;
				ref Vector2 velocity2 = ref Main.dust[num39].velocity;
				velocity2 += drawPlayer.velocity * 0.1f;
				playerDrawDust.Add(num39);
			}
			// This dust starts at the feet in a strip 4 pixels wider than the player and loses all
			// its velocity. It has no shadow check and is not added to playerDrawDust, so the
			// rotation step leaves it where it spawned.
			if (drawPlayer.dryadWard && drawPlayer.velocity.X != 0f && rand.Next(4) == 0)
			{
				int num40 = Dust.NewDust(new Vector2(drawPlayer.position.X - 2f, drawPlayer.position.Y + (float)drawPlayer.height - 2f), drawPlayer.width + 4, 4, 163, 0f, 0f, 100, default(Color), 2f);
				Main.dust[num40].noGravity = true;
				Main.dust[num40].noLight = true;
				ref Vector2 velocity3 = ref Main.dust[num40].velocity;
				velocity3 *= 0f;
			}
			// While poisoned, dust appears with a 1-in-20 chance, but the two color factors are
			// reduced on every call, so the tint never flickers.
			if (drawPlayer.poisoned)
			{
				if (Main.rand.Next(20) == 0 && shadow == 0f)
				{
					int num41 = Dust.NewDust(Position, drawPlayer.width, drawPlayer.height, 46, 0f, 0f, 0, default(Color), 0.2f);
					Main.dust[num41].noGravity = true;
					Main.dust[num41].fadeIn = 1.9f;
					playerDrawDust.Add(num41);
				}
				num35 *= 0.65f;
				num37 *= 0.75f;
			}
			if (drawPlayer.venom)
			{
				if (Main.rand.Next(10) == 0 && shadow == 0f)
				{
					int num42 = Dust.NewDust(Position, drawPlayer.width, drawPlayer.height, 171, 0f, 0f, 100, default(Color), 0.5f);
					Main.dust[num42].noGravity = true;
					Main.dust[num42].fadeIn = 1.2f;
					playerDrawDust.Add(num42);
				}
				num38 *= 0.45f;
				num35 *= 0.75f;
			}
			// The fire dust area is padded 2 pixels on each side and takes 40% of the player's
			// velocity, is then sped up by 1.8 and pushed up by 0.5. The frost and second fire
			// states below repeat this with other dust types.
			if (drawPlayer.onFire)
			{
				if (rand.Next(4) == 0 && shadow == 0f)
				{
					int num43 = Dust.NewDust(new Vector2(Position.X - 2f, Position.Y - 2f), drawPlayer.width + 4, drawPlayer.height + 4, 6, drawPlayer.velocity.X * 0.4f, drawPlayer.velocity.Y * 0.4f, 100, default(Color), 3f);
					Main.dust[num43].noGravity = true;
					ref Vector2 velocity4 = ref Main.dust[num43].velocity;
					velocity4 *= 1.8f;
					ref float y = ref Main.dust[num43].velocity.Y;
					y -= 0.5f;
					playerDrawDust.Add(num43);
				}
				num37 *= 0.6f;
				num38 *= 0.7f;
			}
			// Each call spawns dripping dust with a 3-in-4 chance. Half the time it is a small
			// falling drop; otherwise it is a larger, gravity-free drop in a wider area, moving
			// down faster. Either drop gets 0, 25 or 50 extra alpha from two coin flips.
			if (drawPlayer.dripping && shadow == 0f && rand.Next(4) != 0)
			{
				Vector2 vec = Position;
				vec.X -= 2f;
				vec.Y -= 2f;
				if (rand.Next(2) == 0)
				{
					int num44 = Dust.NewDust(vec, drawPlayer.width + 4, drawPlayer.height + 2, 211, 0f, 0f, 150, default(Color), 0.8f);
					if (rand.Next(2) == 0)
					{
						Main.dust[num44].alpha += 25;
					}
					if (rand.Next(2) == 0)
					{
						Main.dust[num44].alpha += 25;
					}
					Main.dust[num44].noLight = true;
					ref Vector2 velocity5 = ref Main.dust[num44].velocity;
					velocity5 *= 0.2f;
					ref float y2 = ref Main.dust[num44].velocity.Y;
					y2 += 0.2f;
					ref Vector2 velocity6 = ref Main.dust[num44].velocity;
					velocity6 += drawPlayer.velocity;
					playerDrawDust.Add(num44);
				}
				else
				{
					int num45 = Dust.NewDust(vec, drawPlayer.width + 8, drawPlayer.height + 8, 211, 0f, 0f, 150, default(Color), 1.1f);
					if (rand.Next(2) == 0)
					{
						Main.dust[num45].alpha += 25;
					}
					if (rand.Next(2) == 0)
					{
						Main.dust[num45].alpha += 25;
					}
					Main.dust[num45].noLight = true;
					Main.dust[num45].noGravity = true;
					ref Vector2 velocity7 = ref Main.dust[num45].velocity;
					velocity7 *= 0.2f;
					ref float y3 = ref Main.dust[num45].velocity.Y;
					y3 += 1f;
					ref Vector2 velocity8 = ref Main.dust[num45].velocity;
					velocity8 += drawPlayer.velocity;
					playerDrawDust.Add(num45);
				}
			}
			// type2 is passed in the alpha position of NewDust, not as the dust type, which here
			// is 4. Unlike the dripping case, only one of the two variants spawns.
			if (drawPlayer.drippingSlime)
			{
				int type2 = 175;
				Color newColor = new Color(0, 80, 250, 100);
				if (rand.Next(4) != 0 && shadow == 0f)
				{
					Vector2 vec2 = Position;
					vec2.X -= 2f;
					vec2.Y -= 2f;
					if (rand.Next(2) == 0)
					{
						int num46 = Dust.NewDust(vec2, drawPlayer.width + 4, drawPlayer.height + 2, 4, 0f, 0f, type2, newColor, 1.4f);
						if (rand.Next(2) == 0)
						{
							Main.dust[num46].alpha += 25;
						}
						if (rand.Next(2) == 0)
						{
							Main.dust[num46].alpha += 25;
						}
						Main.dust[num46].noLight = true;
						ref Vector2 velocity9 = ref Main.dust[num46].velocity;
						velocity9 *= 0.2f;
						ref float y4 = ref Main.dust[num46].velocity.Y;
						y4 += 0.2f;
						ref Vector2 velocity10 = ref Main.dust[num46].velocity;
						velocity10 += drawPlayer.velocity;
						playerDrawDust.Add(num46);
					}
				}
				num35 *= 0.8f;
				num38 *= 0.8f;
			}
			// Ichor sets num37 to zero outright, so it overrides whatever the earlier statuses did
			// to that factor.
			if (drawPlayer.ichor)
			{
				num37 = 0f;
			}
			// The electric dust is spawned with a random spread, then moved halfway toward the
			// player's center, so it stays close to the body.
			if (drawPlayer.electrified && shadow == 0f && Main.rand.Next(3) == 0)
			{
				int num47 = Dust.NewDust(new Vector2(Position.X - 2f, Position.Y - 2f), drawPlayer.width + 4, drawPlayer.height + 4, 226, 0f, 0f, 100, default(Color), 0.5f);
				ref Vector2 velocity11 = ref Main.dust[num47].velocity;
				velocity11 *= 1.6f;
				ref float y5 = ref Main.dust[num47].velocity.Y;
				y5 -= 1f;
				Main.dust[num47].position = Vector2.Lerp(Main.dust[num47].position, drawPlayer.Center, 0.5f);
				playerDrawDust.Add(num47);
			}
			// Burned spawns dust on every normal-pass call with no random chance, and sets num35
			// back to 1, which undoes any earlier poison, venom or slime scaling of that factor.
			if (drawPlayer.burned)
			{
				if (shadow == 0f)
				{
					int num48 = Dust.NewDust(new Vector2(Position.X - 2f, Position.Y - 2f), drawPlayer.width + 4, drawPlayer.height + 4, 6, drawPlayer.velocity.X * 0.4f, drawPlayer.velocity.Y * 0.4f, 100, default(Color), 2f);
					Main.dust[num48].noGravity = true;
					ref Vector2 velocity12 = ref Main.dust[num48].velocity;
					velocity12 *= 1.8f;
					ref float y6 = ref Main.dust[num48].velocity.Y;
					y6 -= 0.75f;
					playerDrawDust.Add(num48);
				}
				num35 = 1f;
				num37 *= 0.6f;
				num38 *= 0.7f;
			}
			if (drawPlayer.onFrostBurn)
			{
				if (rand.Next(4) == 0 && shadow == 0f)
				{
					int num49 = Dust.NewDust(new Vector2(Position.X - 2f, Position.Y - 2f), drawPlayer.width + 4, drawPlayer.height + 4, 59, drawPlayer.velocity.X * 0.4f, drawPlayer.velocity.Y * 0.4f, 100, default(Color), 3f);
					Main.dust[num49].noGravity = true;
					ref Vector2 velocity13 = ref Main.dust[num49].velocity;
					velocity13 *= 1.8f;
					ref float y7 = ref Main.dust[num49].velocity.Y;
					y7 -= 0.5f;
					playerDrawDust.Add(num49);
				}
				num35 *= 0.5f;
				num38 *= 0.7f;
			}
			if (drawPlayer.onFire2)
			{
				if (rand.Next(4) == 0 && shadow == 0f)
				{
					int num50 = Dust.NewDust(new Vector2(Position.X - 2f, Position.Y - 2f), drawPlayer.width + 4, drawPlayer.height + 4, 75, drawPlayer.velocity.X * 0.4f, drawPlayer.velocity.Y * 0.4f, 100, default(Color), 3f);
					Main.dust[num50].noGravity = true;
					ref Vector2 velocity14 = ref Main.dust[num50].velocity;
					velocity14 *= 1.8f;
					ref float y8 = ref Main.dust[num50].velocity.Y;
					y8 -= 0.5f;
					playerDrawDust.Add(num50);
				}
				num37 *= 0.6f;
				num38 *= 0.7f;
			}
			if (drawPlayer.noItems)
			{
				num38 *= 0.8f;
				num35 *= 0.65f;
			}
			if (drawPlayer.blind)
			{
				num38 *= 0.65f;
				num35 *= 0.7f;
			}
			if (drawPlayer.bleed)
			{
				num38 *= 0.9f;
				num37 *= 0.9f;
				if (!drawPlayer.dead && rand.Next(30) == 0 && shadow == 0f)
				{
					int num51 = Dust.NewDust(Position, drawPlayer.width, drawPlayer.height, 5, 0f, 0f, 0, default(Color), 1f);
					ref float y9 = ref Main.dust[num51].velocity.Y;
					y9 += 0.5f;
					ref Vector2 velocity15 = ref Main.dust[num51].velocity;
					velocity15 *= 0.25f;
					playerDrawDust.Add(num51);
				}
			}
			// Regeneration gore is produced only while the game is active and unpaused, on every
			// 20th value of miscCounter, and only while life is below its maximum.
			if (shadow == 0f && drawPlayer.palladiumRegen && drawPlayer.statLife < drawPlayer.statLifeMax2 && IsActive && !gamePaused && drawPlayer.miscCounter % 20 == 0 && shadow == 0f)
			{
				Vector2 pos2;
				pos2.X = Position.X + (float)rand.Next(drawPlayer.width);
				pos2.Y = Position.Y + (float)rand.Next(drawPlayer.height);
				pos2.X = Position.X + (float)(drawPlayer.width / 2) - 6f;
				pos2.Y = Position.Y + (float)(drawPlayer.height / 2) - 6f;
				ref float x = ref pos2.X;
				x -= (float)rand.Next(-10, 11);
				ref float y10 = ref pos2.Y;
				y10 -= (float)rand.Next(-20, 21);
				int num52 = Gore.NewGore(pos2, new Vector2(rand.Next(-10, 11) * 0.1f, rand.Next(-20, -10) * 0.1f), 331, rand.Next(80, 120) * 0.01f);
				playerDrawGore.Add(num52);
			}
			// The heart gore direction is a random vector, normalized and squeezed to 0.66 in X,
			// times 3 to 5 and by 0.33. That velocity is then cut to 40% and pushed up by 0.6, so
			// the hearts drift upward slowly.
			if (shadow == 0f && drawPlayer.loveStruck && IsActive && !gamePaused && Main.rand.Next(5) == 0)
			{
				Vector2 v2Random = new Vector2(rand.Next(-10, 11), rand.Next(-10, 11)); v2Random.Normalize();
				v2Random.X *= 0.66f;
				int num53 = Gore.NewGore(Position + new Vector2(rand.Next(drawPlayer.width + 1), rand.Next(drawPlayer.height + 1)), v2Random * rand.Next(3, 6) * 0.33f, 331, (float)rand.Next(30, 120) * 0.01f);
				Main.gore[num53].sticky = false;
				ref Vector2 velocity16 = ref Main.gore[num53].velocity;
				velocity16 *= 0.4f;
				ref float y11 = ref Main.gore[num53].velocity.Y;
				y11 -= 0.6f;
				playerDrawGore.Add(num53);
			}
			// Unlike the other statuses, the stinky tint applies only while the game is active and
			// unpaused; the dust is flattened, forced to move downward, then slowed to 10% and
			// pushed up by 0.5.
			if (drawPlayer.stinky && IsActive && !gamePaused)
			{
				num35 *= 0.7f;
				num37 *= 0.55f;
				if (Main.rand.Next(5) == 0 && shadow == 0f)
				{
					Vector2 value2 = new Vector2((float)rand.Next(-10, 11), (float)rand.Next(-10, 11));
					value2.Normalize();
					value2.X *= 0.66f;
					value2.Y = Math.Abs(value2.Y);
					Vector2 value3 = value2 * (float)Main.rand.Next(3, 5) * 0.25f;
					int num54 = Dust.NewDust(Position, drawPlayer.width, drawPlayer.height, 188, value3.X, value3.Y * 0.5f, 100, default(Color), 2f);
					ref Vector2 velocity17 = ref Main.dust[num54].velocity;
					velocity17 *= 0.1f;
					ref float y12 = ref Main.dust[num54].velocity.Y;
					y12 -= 0.5f;
					playerDrawDust.Add(num54);
				}
			}
			// Draws up to three rings of dust around the center: life, mana and damage levels,
			// with radius 10, 20 and 30. Each ring spaces its dusts 2π/level apart and turns once
			// every 180 miscCounter ticks, and the mana ring turns the other way. Example: level 3
			// puts three dusts 120 degrees apart. A level of 0 skips its ring through continue.
			// customData ties each dust to the player.
			if (IsActive && !gamePaused && shadow == 0f)
			{
				float num55 = drawPlayer.miscCounter;
				num55 /= 180f;
				float num56 = 0f;
				float num57 = 10f;
				int type3 = 90;
				int num58 = 0;
				for (int num59 = 0; num59 < 3; num59++)
				{
					switch (num59)
					{
					case 0:
						if (drawPlayer.nebulaLevelLife >= 1)
						{
							num56 = (float)Math.PI * 2f / (float)drawPlayer.nebulaLevelLife;
							num58 = drawPlayer.nebulaLevelLife;
							break;
						}
						continue;
					case 1:
						if (drawPlayer.nebulaLevelMana >= 1)
						{
							num56 = -(float)Math.PI * 2f / (float)drawPlayer.nebulaLevelMana;
							num58 = drawPlayer.nebulaLevelMana;
							num55 = (float)(-(float)drawPlayer.miscCounter) / 180f;
							num57 = 20f;
							type3 = 88;
							break;
						}
						continue;
					case 2:
						if (drawPlayer.nebulaLevelDamage >= 1)
						{
							num56 = (float)Math.PI * 2f / (float)drawPlayer.nebulaLevelDamage;
							num58 = drawPlayer.nebulaLevelDamage;
							num55 = (float)drawPlayer.miscCounter / 180f;
							num57 = 30f;
							type3 = 86;
							break;
						}
						continue;
					}
					for (int j = 0; j < num58; j++)
					{
						int num60 = Dust.NewDust(Position, drawPlayer.width, drawPlayer.height, type3, 0f, 0f, 100, default(Color), 2f);
						Main.dust[num60].noGravity = true;
						Main.dust[num60].velocity = Vector2.Zero;
						Main.dust[num60].position = drawPlayer.Center + Vector2.UnitY * drawPlayer.gfxOffY + (num55 * 6.28318548f + num56 * (float)j).ToRotationVector2() * num57;
						Main.dust[num60].customData = drawPlayer;
						playerDrawDust.Add(num60);
					}
				}
			}
			// When a burning status is active, the colors are rebuilt from the raw player colors
			// without Lighting, so a burning player shows at full brightness even in the dark.
			// Otherwise each color is tinted by buffColor with the four factors.
			if (num35 != 1f || num38 != 1f || num37 != 1f || num36 != 1f)
			{
				if (drawPlayer.onFire || drawPlayer.onFire2 || drawPlayer.onFrostBurn)
				{
					immuneAlpha2 = drawPlayer.GetImmuneAlpha(Color.White, shadow);
					immuneAlpha3 = drawPlayer.GetImmuneAlpha(drawPlayer.eyeColor, shadow);
					immuneAlpha = drawPlayer.GetImmuneAlpha(drawPlayer.GetHairColor(true), shadow);
					immuneAlpha4 = drawPlayer.GetImmuneAlpha(drawPlayer.skinColor, shadow);
					immuneAlpha5 = drawPlayer.GetImmuneAlpha(drawPlayer.skinColor, shadow);
					immuneAlphaPure = drawPlayer.GetImmuneAlpha(drawPlayer.shirtColor, shadow);
					immuneAlphaPure2 = drawPlayer.GetImmuneAlpha(drawPlayer.underShirtColor, shadow);
					immuneAlphaPure3 = drawPlayer.GetImmuneAlpha(drawPlayer.pantsColor, shadow);
					immuneAlphaPure4 = drawPlayer.GetImmuneAlpha(drawPlayer.shoeColor, shadow);
					immuneAlphaPure5 = drawPlayer.GetImmuneAlpha(Color.White, shadow);
					immuneAlphaPure6 = drawPlayer.GetImmuneAlpha(Color.White, shadow);
					immuneAlphaPure8 = drawPlayer.GetImmuneAlpha(Color.White, shadow);
				}
				else
				{
					immuneAlpha2 = buffColor(immuneAlpha2, num35, num38, num37, num36);
					immuneAlpha3 = buffColor(immuneAlpha3, num35, num38, num37, num36);
					immuneAlpha = buffColor(immuneAlpha, num35, num38, num37, num36);
					immuneAlpha4 = buffColor(immuneAlpha4, num35, num38, num37, num36);
					immuneAlpha5 = buffColor(immuneAlpha5, num35, num38, num37, num36);
					immuneAlphaPure = buffColor(immuneAlphaPure, num35, num38, num37, num36);
					immuneAlphaPure2 = buffColor(immuneAlphaPure2, num35, num38, num37, num36);
					immuneAlphaPure3 = buffColor(immuneAlphaPure3, num35, num38, num37, num36);
					immuneAlphaPure4 = buffColor(immuneAlphaPure4, num35, num38, num37, num36);
					immuneAlphaPure5 = buffColor(immuneAlphaPure5, num35, num38, num37, num36);
					immuneAlphaPure6 = buffColor(immuneAlphaPure6, num35, num38, num37, num36);
					immuneAlphaPure8 = buffColor(immuneAlphaPure8, num35, num38, num37, num36);
				}
			}
			// A social ghost hides hair, eyes, skin and clothing, and caps the three armor alphas
			// at 200, so only translucent armor remains.
			if (drawPlayer.socialGhost)
			{
				immuneAlpha2 = Color.Transparent;
				immuneAlpha3 = Color.Transparent;
				immuneAlpha = Color.Transparent;
				immuneAlpha4 = Color.Transparent;
				immuneAlpha5 = Color.Transparent;
				immuneAlphaPure = Color.Transparent;
				immuneAlphaPure2 = Color.Transparent;
				immuneAlphaPure3 = Color.Transparent;
				immuneAlphaPure4 = Color.Transparent;
				immuneAlpha6 = Color.Transparent;
				if (immuneAlphaPure5.A > 200)
				{
					immuneAlphaPure5.A = 200;
				}
				if (immuneAlphaPure6.A > 200)
				{
					immuneAlphaPure6.A = 200;
				}
				if (immuneAlphaPure8.A > 200)
				{
					immuneAlphaPure8.A = 200;
				}
			}
			// Stealth fade, with stealth clamped to at least 0.03. Armor R, G and A scale by s,
			// while B scales by (1 + 10s) / 11, giving a blue cast: at 0.03 the factors are 0.03
			// and 0.118. Everything else scales by s squared (0.0009 at 0.03). When an afterimage
			// has s of at least 1 - shadow, s becomes shadow * 0.5. num61 keeps the blue factor
			// for the wing colors below.
			float num61 = 1f;
			if (drawPlayer.inventory[drawPlayer.selectedItem].type == 3106 || drawPlayer.RaccoonStealth)
			{
				float num62 = drawPlayer.stealth;
				if ((double)num62 < 0.03)
				{
					num62 = 0.03f;
				}
				float num63 = (1f + num62 * 10f) / 11f;
				if (num62 < 0f)
				{
					num62 = 0f;
				}
				if (num62 >= 1f - shadow && shadow > 0f)
				{
					num62 = shadow * 0.5f;
				}
				num61 = num63;
				immuneAlphaPure5 = new Color((byte)(immuneAlphaPure5.R * num62), (byte)(immuneAlphaPure5.G * num62), (byte)(immuneAlphaPure5.B * num63), (byte)(immuneAlphaPure5.A * num62));
				immuneAlphaPure6 = new Color((byte)(immuneAlphaPure6.R * num62), (byte)(immuneAlphaPure6.G * num62), (byte)(immuneAlphaPure6.B * num63), (byte)(immuneAlphaPure6.A * num62));
				immuneAlphaPure8 = new Color((byte)(immuneAlphaPure8.R * num62), (byte)(immuneAlphaPure8.G * num62), (byte)(immuneAlphaPure8.B * num63), (byte)(immuneAlphaPure8.A * num62));
				num62 *= num62;
				immuneAlpha2 = Color.Multiply(immuneAlpha2, num62);
				immuneAlpha3 = Color.Multiply(immuneAlpha3, num62);
				immuneAlpha = Color.Multiply(immuneAlpha, num62);
				immuneAlpha4 = Color.Multiply(immuneAlpha4, num62);
				immuneAlpha5 = Color.Multiply(immuneAlpha5, num62);
				immuneAlphaPure = Color.Multiply(immuneAlphaPure, num62);
				immuneAlphaPure2 = Color.Multiply(immuneAlphaPure2, num62);
				immuneAlphaPure3 = Color.Multiply(immuneAlphaPure3, num62);
				immuneAlphaPure4 = Color.Multiply(immuneAlphaPure4, num62);
				immuneAlpha6 = Color.Multiply(immuneAlpha6, num62);
				immuneAlphaPure7 = Color.Multiply(immuneAlphaPure7, num62);
				color = Color.Multiply(color, num62);
				color2 = Color.Multiply(color2, num62);
				color3 = Color.Multiply(color3, num62);
				color4 = Color.Multiply(color4, num62);
			}
			else if (drawPlayer.shroomiteStealth)
			{
				float num64 = drawPlayer.stealth;
				if ((double)num64 < 0.03)
				{
					num64 = 0.03f;
				}
				float num65 = (1f + num64 * 10f) / 11f;
				if (num64 < 0f)
				{
					num64 = 0f;
				}
				if (num64 >= 1f - shadow && shadow > 0f)
				{
					num64 = shadow * 0.5f;
				}
				num61 = num65;
				immuneAlphaPure5 = new Color((byte)(immuneAlphaPure5.R * num64), (byte)(immuneAlphaPure5.G * num64), (byte)(immuneAlphaPure5.B * num65), (byte)(immuneAlphaPure5.A * num64));
				immuneAlphaPure6 = new Color((byte)(immuneAlphaPure6.R * num64), (byte)(immuneAlphaPure6.G * num64), (byte)(immuneAlphaPure6.B * num65), (byte)(immuneAlphaPure6.A * num64));
				immuneAlphaPure8 = new Color((byte)(immuneAlphaPure8.R * num64), (byte)(immuneAlphaPure8.G * num64), (byte)(immuneAlphaPure8.B * num65), (byte)(immuneAlphaPure8.A * num64));
				num64 *= num64;
				immuneAlpha2 = Color.Multiply(immuneAlpha2, num64);
				immuneAlpha3 = Color.Multiply(immuneAlpha3, num64);
				immuneAlpha = Color.Multiply(immuneAlpha, num64);
				immuneAlpha4 = Color.Multiply(immuneAlpha4, num64);
				immuneAlpha5 = Color.Multiply(immuneAlpha5, num64);
				immuneAlphaPure = Color.Multiply(immuneAlphaPure, num64);
				immuneAlphaPure2 = Color.Multiply(immuneAlphaPure2, num64);
				immuneAlphaPure3 = Color.Multiply(immuneAlphaPure3, num64);
				immuneAlphaPure4 = Color.Multiply(immuneAlphaPure4, num64);
				immuneAlpha6 = Color.Multiply(immuneAlpha6, num64);
				immuneAlphaPure7 = Color.Multiply(immuneAlphaPure7, num64);
				color = Color.Multiply(color, num64);
				color2 = Color.Multiply(color2, num64);
				color3 = Color.Multiply(color3, num64);
				color4 = Color.Multiply(color4, num64);
			}
			else if (drawPlayer.setVortex)
			{
				float num66 = drawPlayer.stealth;
				if ((double)num66 < 0.03)
				{
					num66 = 0.03f;
				}
				if (num66 < 0f)
				{
					num66 = 0f;
				}
				if (num66 >= 1f - shadow && shadow > 0f)
				{
					num66 = shadow * 0.5f;
				}
				num61 = num66;
				// The vortex fade tints the armor by a lerp from white toward (0, 0.12, 0.16, 0)
				// by 1 - s. At s = 0.03 the multiplier is about (0.03, 0.15, 0.19, 0.03), a dark
				// cyan. num61 takes s itself, and the other colors again scale by s squared.
				Color value4 = new Color(Vector4.Lerp(Vector4.One, new Vector4(0f, 0.12f, 0.16f, 0f), 1f - num66));
				immuneAlphaPure5 = Utils.MultiplyRGBA(immuneAlphaPure5, value4);
				immuneAlphaPure6 = Utils.MultiplyRGBA(immuneAlphaPure6, value4);
				immuneAlphaPure8 = Utils.MultiplyRGBA(immuneAlphaPure8, value4);
				num66 *= num66;
				immuneAlpha2 = Color.Multiply(immuneAlpha2, num66);
				immuneAlpha3 = Color.Multiply(immuneAlpha3, num66);
				immuneAlpha = Color.Multiply(immuneAlpha, num66);
				immuneAlpha4 = Color.Multiply(immuneAlpha4, num66);
				immuneAlpha5 = Color.Multiply(immuneAlpha5, num66);
				immuneAlphaPure = Color.Multiply(immuneAlphaPure, num66);
				immuneAlphaPure2 = Color.Multiply(immuneAlphaPure2, num66);
				immuneAlphaPure3 = Color.Multiply(immuneAlphaPure3, num66);
				immuneAlphaPure4 = Color.Multiply(immuneAlphaPure4, num66);
				immuneAlpha6 = Color.Multiply(immuneAlpha6, num66);
				immuneAlphaPure7 = Color.Multiply(immuneAlphaPure7, num66);
				color = Color.Multiply(color, num66);
				color2 = Color.Multiply(color2, num66);
				color3 = Color.Multiply(color3, num66);
				color4 = Color.Multiply(color4, num66);
			}
			// Normal gravity flips only horizontally for a left-facing player. Reversed gravity
			// adds a vertical flip and moves the head, body and leg positions down by 6, which
			// keeps the flipped sprite in place. Dead players keep their positions.
			if (drawPlayer.gravDir == 1f)
			{
				if (drawPlayer.direction == 1)
				{
					dir = SpriteEffects.None;
					dir2 = SpriteEffects.None;
				}
				else
				{
					dir = SpriteEffects.FlipHorizontally;
					dir2 = SpriteEffects.FlipHorizontally;
				}
				if (!drawPlayer.dead)
				{
					drawPlayer.legPosition.Y = 0f;
					drawPlayer.headPosition.Y = 0f;
					drawPlayer.bodyPosition.Y = 0f;
				}
			}
			else
			{
				if (drawPlayer.direction == 1)
				{
					dir = SpriteEffects.FlipVertically;
					dir2 = SpriteEffects.FlipVertically;
				}
				else
				{
					dir = SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically;
					dir2 = SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically;
				}
				if (!drawPlayer.dead)
				{
					drawPlayer.legPosition.Y = 6f;
					drawPlayer.headPosition.Y = 6f;
					drawPlayer.bodyPosition.Y = 6f;
				}
			}
			// Rotation origins within a leg-sized frame for legs, body and head. Example: a 40x56
			// frame gives (20,42), (20,28) and (20,22.4). Each layer is placed at its top-left
			// plus its origin, so choosing an origin only moves the pivot, not the resting spot.
			Vector2 vector = new Vector2((float)drawPlayer.legFrame.Width * 0.5f, (float)drawPlayer.legFrame.Height * 0.75f);
			Vector2 vector2 = new Vector2((float)drawPlayer.legFrame.Width * 0.5f, (float)drawPlayer.legFrame.Height * 0.5f);
			Vector2 vector3 = new Vector2((float)drawPlayer.legFrame.Width * 0.5f, (float)drawPlayer.legFrame.Height * 0.4f);
			// A visible merman tilts the head with vertical speed times facing times 0.1, clamped
			// to ±0.3 radians; for example a fall speed of 5 facing right gives 0.5, clamped to
			// 0.3. Otherwise a living player's head tilt is reset to 0.
			if ((drawPlayer.merman || drawPlayer.forceMerman) && !drawPlayer.hideMerman)
			{
				drawPlayer.headRotation = drawPlayer.velocity.Y * drawPlayer.direction * 0.1f;
				if ((double)drawPlayer.headRotation < -0.3)
				{
					drawPlayer.headRotation = -0.3f;
				}
				if ((double)drawPlayer.headRotation > 0.3)
				{
					drawPlayer.headRotation = 0.3f;
				}
			}
			else if (!drawPlayer.dead)
			{
				drawPlayer.headRotation = 0f;
			}
			// Copy of the body frame used only for hair layers. It is shifted up 336 pixels, six
			// of the 56-pixel rows used elsewhere, and clamped at 0, so 392 becomes 56 while any
			// row below 336 becomes row 0.
			Rectangle bodyFrame = drawPlayer.bodyFrame;
			bodyFrame.Y -= 336;
			if (bodyFrame.Y < 0)
			{
				bodyFrame.Y = 0;
			}
			int num67 = 26;
			int hair = drawPlayer.hair;

			// hair styles that stay visible under hats
			bool flag6 = hair == 3 || hair == 8 || hair == 9
				|| hair == 11 || hair == 13 || hair == 14 || hair == 15 || hair == 16 || hair == 18
				|| hair == 20 || hair == 21 || hair == 24 || hair == 25 || hair == 27 || hair == 28 || hair == 29 || hair == 30
				|| hair == 31 || hair == 32 || hair == 33 || hair == 35 || hair == 36 || hair == 37 || hair == 38 || hair == 39 || hair == 40 || hair == 41
				|| hair == 42 || hair == 43 || hair == 46 || hair == 47 || hair == 48 || hair == 49 || hair == 50 || hair == 51 || hair == 52 || hair == 53 || hair == 54 || hair == 55
				|| hair == 56 || hair == 57 || hair == 58 || hair == 59 || hair == 60 || hair == 61 || hair == 62 || hair == 63 || hair == 64 || hair == 65 || hair == 66 || hair == 67 || hair == 68
				|| hair == 72 || hair == 74 || hair == 75 || hair == 76 || hair == 77 || hair == 88 || hair == 89 || hair == 90 || hair == 91
				|| hair == 94 || hair == 95 || hair == 96 || hair == 97 || hair == 98 || hair == 100 || hair == 101 || hair == 102 || hair == 103 || hair == 104 || hair == 105
				|| hair == 110 || hair == 112 || hair == 114 || hair == 115 || hair == 116 || hair == 128 || hair == 133 || hair == 134;

			// flag7 selects which hair styles draw the hair layer behind the body.
			bool flag7 = flag6;
			if (hair == 133)
			{
				flag7 = true;
			}
			// When faceHidesHair is set (face 2, 3 or 4), the hair frame height becomes 0, which makes
			// every hair layer drawn with bodyFrame empty.
			if (faceHidesHair)
			{
				bodyFrame.Height = 0;
			}
			else if (flag7 && drawPlayer.race.HaveHair && !(drawPlayer.race.ID == 6))
			{
				// Hair is drawn behind the body when there is no head armor (0 or -1), for head
				// 23, or for flag4 heads. flag5 heads draw the alternate hair here instead.
				if (drawPlayer.head == -1 || flag4 || drawPlayer.head == 23 || drawPlayer.head == 0)
				{
					// Head-anchored layers all use this placement. x is Position.X - screen.X -
					// frameWidth/2 + width/2, and y is Position.Y - screen.Y + height -
					// frameHeight + 4, both truncated, then headPosition and the origin are added.
					// Example: Position (1000,500), screen (800,400), 40x56 frame, 20x42 player
					// give top-left (190,90).
					drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 120 + drawPlayer.hair, playerHairTexture[drawPlayer.hair]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(bodyFrame), immuneAlpha, drawPlayer.headRotation, vector3, 1f, dir, 0);
					drawData.shader = -hairDye;
					playerDrawData.Add(drawData);
				}
				else if (flag5)
				{
					drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 254 + drawPlayer.hair, playerHairAltTexture[drawPlayer.hair]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(bodyFrame), immuneAlpha, drawPlayer.headRotation, vector3, 1f, dir, 0);
					drawData.shader = -hairDye;
					playerDrawData.Add(drawData);
				}
				// With normal gravity, the hair frame is cut to its top 26 pixels for every later
				// hair layer. This happens only on this path; the other paths keep the full
				// height, or 0 when a face accessory hides the hair.
				if (drawPlayer.gravDir == 1f)
				{
					bodyFrame.Height = num67;
				}
			}
			// Mount layers 0 and 1 go in here, behind the player; layers 2 and 3 follow after the
			// head and face.
			if (drawPlayer.mount.Active)
			{
				drawPlayer.mount.Draw(playerDrawData, 0, drawPlayer, Position, immuneAlphaPure7, dir, shadow);
				drawPlayer.mount.Draw(playerDrawData, 1, drawPlayer, Position, immuneAlphaPure7, dir, shadow);
			}
			// The carpet texture holds six frames stacked vertically, and carpetFrame picks the
			// row. It sits 28 pixels below the center along gravity, with 10 more under reversed
			// gravity, and is tinted with the leg armor color and dyed by the item type checked in
			// the dye scan.
			if (drawPlayer.carpetFrame >= 0)
			{
				Color carpetColor = immuneAlphaPure8;
				float carpetOffsetY = 0f;
				if (drawPlayer.gravDir == -1f)
				{
					carpetOffsetY = 10f;
				}
				drawData = new Terraria.DataStructures.DrawData(flyingCarpetTexture, new Vector2((float)(int)(Position.X - screenPosition.X + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)(drawPlayer.height / 2) + 28f * drawPlayer.gravDir + carpetOffsetY)), new Rectangle?(new Rectangle(0, flyingCarpetTexture.Height / 6 * drawPlayer.carpetFrame, flyingCarpetTexture.Width, flyingCarpetTexture.Height / 6)), carpetColor, drawPlayer.bodyRotation, new Vector2((float)(flyingCarpetTexture.Width / 2), (float)(flyingCarpetTexture.Height / 8)), 1f, dir, 0);
				drawData.shader = num23;
				playerDrawData.Add(drawData);
			}
			// The lightning texture has seven frames. Two frames are picked from miscCounter / 5,
			// three apart, modulo 7, and only frames 0, 1, 5 and 6 are drawn here behind the body,
			// while the in-front pass draws 2 to 4. Example: miscCounter 40 gives frames 1 (drawn
			// here) and 4 (drawn in front).
			if (drawPlayer.electrified && shadow == 0f)
			{
				Texture2D backLightningTexture = glowMaskTexture[25];
				int backLightningFrame = drawPlayer.miscCounter / 5;
				for (int backLightningIndex = 0; backLightningIndex < 2; backLightningIndex++)
				{
					backLightningFrame %= 7;
					if (backLightningFrame <= 1 || backLightningFrame >= 5)
					{
						drawData = new Terraria.DataStructures.DrawData(backLightningTexture, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(new Rectangle(0, backLightningFrame * backLightningTexture.Height / 7, backLightningTexture.Width, backLightningTexture.Height / 7)), electrifiedColor, drawPlayer.bodyRotation, new Vector2((float)(backLightningTexture.Width / 2), (float)(backLightningTexture.Height / 14)), 1f, dir, 0);
						playerDrawData.Add(drawData);
					}
					backLightningFrame += 3;
				}
			}
			else if (drawPlayer.webbed && shadow == 0f && drawPlayer.velocity.Y != 0f)
			{
				Color backWebColor = immuneAlphaPure6 * 0.75f;
				Texture2D backWebTexture = extraTexture[32];
				drawData = new Terraria.DataStructures.DrawData(backWebTexture, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), default(Rectangle?), backWebColor, drawPlayer.bodyRotation, backWebTexture.Size() / 2f, 1f, dir, 0);
				playerDrawData.Add(drawData);
			}
			// A backpack replaces both the back accessory and the wings, and also stops the front
			// accessory later. It is drawn only while wingless or standing. Turtle armor and the
			// two body ids win over the held item, and those three use the body dye.
			bool drawingBackpack = false;
			if ((drawPlayer.wings == 0 || drawPlayer.velocity.Y == 0f) && (drawPlayer.inventory[drawPlayer.selectedItem].type == 1178 || drawPlayer.inventory[drawPlayer.selectedItem].type == 779 || drawPlayer.inventory[drawPlayer.selectedItem].type == 1295 || drawPlayer.inventory[drawPlayer.selectedItem].type == 1910 || drawPlayer.turtleArmor || drawPlayer.body == 106 || drawPlayer.body == 170))
			{
				drawingBackpack = true;
				int heldType = drawPlayer.inventory[drawPlayer.selectedItem].type;
				int backpackIndex = 1;
				float backpackOffsetX = -4f;
				float backpackOffsetY = -8f;
				int backpackShader = 0;
				if (drawPlayer.turtleArmor)
				{
					backpackIndex = 4;
					backpackShader = num9;
				}
				else if (drawPlayer.body == 106)
				{
					backpackIndex = 6;
					backpackShader = num9;
				}
				else if (drawPlayer.body == 170)
				{
					backpackIndex = 7;
					backpackShader = num9;
				}
				else if (heldType == 1178)
				{
					backpackIndex = 1;
				}
				else if (heldType == 779)
				{
					backpackIndex = 2;
				}
				else if (heldType == 1295)
				{
					backpackIndex = 3;
				}
				else if (heldType == 1910)
				{
					backpackIndex = 5;
				}
				// Backpack 7 is animated with the body frame row; 4 and 6 use the whole body
				// frame; the rest are single static images offset 9 + 4 pixels behind along facing
				// and 8 - 2 pixels up along gravity.
				if (backpackIndex == 7)
				{
					drawData = new Terraria.DataStructures.DrawData(BackPackTexture[backpackIndex], new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(new Rectangle(0, drawPlayer.bodyFrame.Y, BackPackTexture[backpackIndex].Width, drawPlayer.bodyFrame.Height)), immuneAlphaPure6, drawPlayer.bodyRotation, new Vector2((float)BackPackTexture[backpackIndex].Width * 0.5f, vector2.Y), 1f, dir, 0);
					drawData.shader = backpackShader;
					playerDrawData.Add(drawData);
				}
				else if (backpackIndex == 4 || backpackIndex == 6)
				{
					drawData = new Terraria.DataStructures.DrawData(BackPackTexture[backpackIndex], new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure6, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
					drawData.shader = backpackShader;
					playerDrawData.Add(drawData);
				}
				else
				{
					drawData = new Terraria.DataStructures.DrawData(BackPackTexture[backpackIndex], new Vector2((float)(int)(Position.X - screenPosition.X + (float)(drawPlayer.width / 2) - (float)(9 * drawPlayer.direction)) + backpackOffsetX * (float)drawPlayer.direction, (float)(int)(Position.Y - screenPosition.Y + (float)(drawPlayer.height / 2) + 2f * drawPlayer.gravDir + backpackOffsetY * drawPlayer.gravDir)), new Rectangle?(new Rectangle(0, 0, BackPackTexture[backpackIndex].Width, BackPackTexture[backpackIndex].Height)), immuneAlphaPure6, drawPlayer.bodyRotation, new Vector2((float)(BackPackTexture[backpackIndex].Width / 2), (float)(BackPackTexture[backpackIndex].Height / 2)), 1f, dir, 0);
					drawData.shader = backpackShader;
					playerDrawData.Add(drawData);
				}
			}
			// The back accessory is skipped on a mount. With a front accessory 1 to 4, body rows 1
			// to 5 (bodyFrame.Y / 56) set the body trim to 0 or 8 by front id, and other rows set
			// it to 10.
			if (!drawingBackpack && drawPlayer.back > 0 && drawPlayer.back < 10 && !drawPlayer.mount.Active)
			{
				if (drawPlayer.front >= 1 && drawPlayer.front <= 4)
				{
					int frameIndex = drawPlayer.bodyFrame.Y / 56;
					if (frameIndex < 1 || frameIndex > 5)
					{
						num18 = 10;
					}
					else
					{
						if (drawPlayer.front == 1)
						{
							num18 = 0;
						}
						if (drawPlayer.front == 2)
						{
							num18 = 8;
						}
						if (drawPlayer.front == 3)
						{
							num18 = 0;
						}
						if (drawPlayer.front == 4)
						{
							num18 = 8;
						}
					}
				}
				drawData = new Terraria.DataStructures.DrawData(accBackTexture[(int)drawPlayer.back], new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure6, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
				drawData.shader = num13;
				playerDrawData.Add(drawData);
			}
			// Wings and balloon are raised by half the mount offset. The step after the balloon takes the same
			// amount back, so later layers are unaffected.
			Position.Y += (float)((int)mount / 2);
			// Wing textures are loaded only when wings are drawn. The id 22, 28 and 34 branches
			// draw only while airborne or grappling and not mounted; every other id is drawn on
			// every call.
			if (!drawingBackpack && drawPlayer.wings > 0)
			{
				LoadWings(drawPlayer.wings);
				// This wing id gets an extra flame pass that is shown only while airborne and not
				// grappling. The flame alpha starts from 250 and drops by 10 per copy.
				if (drawPlayer.wings == 22)
				{
					if ((drawPlayer.velocity.Y != 0f || drawPlayer.grappling[0] != -1) && !drawPlayer.mount.Active)
					{
						// The flame copies reuse the wing texture's seven-row frame grid, but two
						// pixels shorter. The random offset is replaced by itemFlamePos, mirrored
						// vertically and halved, and the flames are skipped while grappling.
						LoadItemFlames(1866);
						Color hoverColor = immuneAlphaPure6;
						int hoverOffsetY = 24;
						int hoverOffsetX = 0;
						if (shadow == 0f && drawPlayer.grappling[0] == -1)
						{
							for (int flameIndex = 0; flameIndex < 7; flameIndex++)
							{
								Color flameColor = new Color(250 - flameIndex * 10, 250 - flameIndex * 10, 250 - flameIndex * 10, 250 - flameIndex * 10);
								Vector2 flameOffset = new Vector2((float)rand.Next(-10, 11) * 0.2f, (float)rand.Next(-10, 11) * 0.2f);
								num61 *= num61;
								num61 *= 1f - shadow;
								flameColor = new Color((int)((float)flameColor.R * num61), (int)((float)flameColor.G * num61), (int)((float)flameColor.B * num61), (int)((float)flameColor.A * num61));
								flameOffset.X = drawPlayer.itemFlamePos[flameIndex].X;
								flameOffset.Y = -drawPlayer.itemFlamePos[flameIndex].Y;
								flameOffset *= 0.5f;
								drawData = new Terraria.DataStructures.DrawData(itemFlameTexture[1866], new Vector2((float)((int)(Position.X - screenPosition.X + (float)(drawPlayer.width / 2) - (float)(9 * drawPlayer.direction)) + hoverOffsetX * drawPlayer.direction), (float)(int)(Position.Y - screenPosition.Y + (float)(drawPlayer.height / 2) + 2f * drawPlayer.gravDir + (float)hoverOffsetY * drawPlayer.gravDir)) + flameOffset, new Rectangle?(new Rectangle(0, wingsTexture[drawPlayer.wings].Height / 7 * drawPlayer.wingFrame, wingsTexture[drawPlayer.wings].Width, wingsTexture[drawPlayer.wings].Height / 7 - 2)), flameColor, drawPlayer.bodyRotation, new Vector2((float)(wingsTexture[drawPlayer.wings].Width / 2), (float)(wingsTexture[drawPlayer.wings].Height / 14)), 1f, dir, 0);
								drawData.shader = num22;
								playerDrawData.Add(drawData);
							}
						}
						// The base wing here is one of seven rows picked by wingFrame, placed 9
						// pixels behind the center along facing and 26 pixels below it along
						// gravity.
						drawData = new Terraria.DataStructures.DrawData(wingsTexture[drawPlayer.wings], new Vector2((float)((int)(Position.X - screenPosition.X + (float)(drawPlayer.width / 2) - (float)(9 * drawPlayer.direction)) + hoverOffsetX * drawPlayer.direction), (float)(int)(Position.Y - screenPosition.Y + (float)(drawPlayer.height / 2) + 2f * drawPlayer.gravDir + (float)hoverOffsetY * drawPlayer.gravDir)), new Rectangle?(new Rectangle(0, wingsTexture[drawPlayer.wings].Height / 7 * drawPlayer.wingFrame, wingsTexture[drawPlayer.wings].Width, wingsTexture[drawPlayer.wings].Height / 7)), hoverColor, drawPlayer.bodyRotation, new Vector2((float)(wingsTexture[drawPlayer.wings].Width / 2), (float)(wingsTexture[drawPlayer.wings].Height / 14)), 1f, dir, 0);
						drawData.shader = num22;
						playerDrawData.Add(drawData);
					}
				}
				else if (drawPlayer.wings == 28)
				{
					// This wing animates on its own: four rows, advancing every 5 ticks of
					// miscCounter (for example, 23 gives 4 % 4 = 0). Each frame is trimmed 2
					// pixels in each dimension, and it is anchored at the feet. A second texture
					// is drawn over it with a half-white tint.
					if ((drawPlayer.velocity.Y != 0f || drawPlayer.grappling[0] != -1) && !drawPlayer.mount.Active)
					{
						Color wingLightColor = immuneAlphaPure6;
						Vector2 wingShift = new Vector2(0f, 0f);
						Texture2D wingTexture = wingsTexture[drawPlayer.wings];
						Vector2 wingDrawPosition = Position + drawPlayer.Size * new Vector2(0.5f, 1f) - screenPosition + wingShift * drawPlayer.Directions;
						Rectangle wingSource = wingTexture.Frame(1, 4, 0, drawPlayer.miscCounter / 5 % 4);
						wingSource.Width -= 2;
						wingSource.Height -= 2;
						drawData = new Terraria.DataStructures.DrawData(wingTexture, Utils.Floor(wingDrawPosition), new Rectangle?(wingSource), Color.Lerp(wingLightColor, Color.White, 1f), drawPlayer.bodyRotation, wingSource.Size() / 2f, 1f, dir, 0);
						drawData.shader = num22;
						playerDrawData.Add(drawData);
						wingTexture = extraTexture[38];
						drawData = new Terraria.DataStructures.DrawData(wingTexture, Utils.Floor(wingDrawPosition), new Rectangle?(wingSource), Color.Lerp(wingLightColor, Color.White, 0.5f), drawPlayer.bodyRotation, wingSource.Size() / 2f, 1f, dir, 0);
						drawData.shader = num22;
						playerDrawData.Add(drawData);
					}
				}
				else if (drawPlayer.wings == 34)
				{
					// This wing uses six rows picked by wingFrame, with a fixed white tint scaled
					// by num61 squared and by 1 - shadow, so stealth and afterimages fade it.
					if ((drawPlayer.velocity.Y != 0f || drawPlayer.grappling[0] != -1) && !drawPlayer.mount.Active)
					{
						num61 *= num61;
						num61 *= 1f - shadow;
						Color wingLightColor2 = new Color((int)(250f * num61), (int)(250f * num61), (int)(250f * num61), (int)(100f * num61));
						Vector2 wingShift2 = new Vector2(0f, 0f);
						Texture2D wingTexture2 = wingsTexture[drawPlayer.wings];
						Vector2 wingDrawPosition2 = Position + drawPlayer.Size / 2f - screenPosition + wingShift2 * drawPlayer.Directions - Vector2.UnitX * (float)drawPlayer.direction * 4f;
						Rectangle wingSource2 = wingTexture2.Frame(1, 6, 0, drawPlayer.wingFrame);
						wingSource2.Width -= 2;
						wingSource2.Height -= 2;
						drawData = new Terraria.DataStructures.DrawData(wingTexture2, Utils.Floor(wingDrawPosition2), new Rectangle?(wingSource2), wingLightColor2, drawPlayer.bodyRotation, wingSource2.Size() / 2f, 1f, dir, 0);
						drawData.shader = num22;
						playerDrawData.Add(drawData);
					}
				}
				else
				{
					// Wing ids 5 and 27 get a forward and upward offset. Ids 9, 10 and 29 replace
					// the lit color with white scaled by num61 squared and 1 - shadow, while 11
					// caps alpha at 200 and 31 and 32 set a fixed alpha scaled by num61.
					int wingOffsetY = 0;
					int wingOffsetX = 0;
					if (drawPlayer.wings == 5)
					{
						wingOffsetX = 4;
						wingOffsetY -= 4;
					}
					else if (drawPlayer.wings == 27)
					{
						wingOffsetX = 4;
					}
					Color wingColor = immuneAlphaPure6;
					if (drawPlayer.wings == 9 || drawPlayer.wings == 29)
					{
						num61 *= num61;
						num61 *= 1f - shadow;
						wingColor = new Color((int)(250f * num61), (int)(250f * num61), (int)(250f * num61), (int)(100f * num61));
					}
					if (drawPlayer.wings == 10)
					{
						num61 *= num61;
						num61 *= 1f - shadow;
						wingColor = new Color((int)(250f * num61), (int)(250f * num61), (int)(250f * num61), (int)(175f * num61));
					}
					if (drawPlayer.wings == 11 && wingColor.A > 200)
					{
						wingColor.A = 200;
					}
					if (drawPlayer.wings == 31)
					{
						wingColor.A = (byte)(220f * num61);
					}
					if (drawPlayer.wings == 32)
					{
						wingColor.A = (byte)(127f * num61);
					}
					// Generic wings are placed 9 pixels behind center along facing plus the id's
					// offset, and 2 pixels below center along gravity. The texture holds four
					// rows, and the origin is half a row high. Example: a texture 224 tall gives
					// 56-pixel rows and an origin y of 28.
					Vector2 wingPosition = new Vector2((float)((int)(Position.X - screenPosition.X + (float)(drawPlayer.width / 2) - (float)(9 * drawPlayer.direction)) + wingOffsetX * drawPlayer.direction), (float)(int)(Position.Y - screenPosition.Y + (float)(drawPlayer.height / 2) + 2f * drawPlayer.gravDir + (float)wingOffsetY * drawPlayer.gravDir));
					Rectangle wingRect = new Rectangle(0, wingsTexture[drawPlayer.wings].Height / 4 * drawPlayer.wingFrame, wingsTexture[drawPlayer.wings].Width, wingsTexture[drawPlayer.wings].Height / 4);
					Vector2 wingOrigin = new Vector2((float)(wingsTexture[drawPlayer.wings].Width / 2), (float)(wingsTexture[drawPlayer.wings].Height / 8));
					drawData = new Terraria.DataStructures.DrawData(wingsTexture[drawPlayer.wings], wingPosition, new Rectangle?(wingRect), wingColor, drawPlayer.bodyRotation, wingOrigin, 1f, dir, 0);
					drawData.shader = num22;
					playerDrawData.Add(drawData);
					// Some wing ids add one or more glow layers on the same frame and origin,
					// faded by num61 and 1 - shadow. Id 36 draws its glow once at scale 1.06, then
					// four more times offset 2 pixels in the four right-angle directions, an
					// offset that shrinks to 0 as shadow rises to 1.
					if (drawPlayer.wings == 23)
					{
						num61 *= num61;
						num61 *= 1f - shadow;
						wingColor = new Color((int)(200f * num61), (int)(200f * num61), (int)(200f * num61), (int)(200f * num61));
						drawData = new Terraria.DataStructures.DrawData(FlameTexture[8], wingPosition, new Rectangle?(wingRect), wingColor, drawPlayer.bodyRotation, wingOrigin, 1f, dir, 0);
						drawData.shader = num22;
						playerDrawData.Add(drawData);
					}
					else if (drawPlayer.wings == 27)
					{
						drawData = new Terraria.DataStructures.DrawData(glowMaskTexture[92], wingPosition, new Rectangle?(wingRect), new Color(250, 250, 250, 127) * num61 * (1f - shadow), drawPlayer.bodyRotation, wingOrigin, 1f, dir, 0);
						drawData.shader = num22;
						playerDrawData.Add(drawData);
					}
					else if (drawPlayer.wings == 30)
					{
						drawData = new Terraria.DataStructures.DrawData(glowMaskTexture[181], wingPosition, new Rectangle?(wingRect), new Color(250, 250, 250, 127) * num61 * (1f - shadow), drawPlayer.bodyRotation, wingOrigin, 1f, dir, 0);
						drawData.shader = num22;
						playerDrawData.Add(drawData);
					}
					else if (drawPlayer.wings == 29)
					{
						drawData = new Terraria.DataStructures.DrawData(wingsTexture[drawPlayer.wings], wingPosition, new Rectangle?(wingRect), new Color(250, 250, 250, 0) * num61 * (1f - shadow) * 0.5f, drawPlayer.bodyRotation, wingOrigin, 1.06f, dir, 0);
						drawData.shader = num22;
						playerDrawData.Add(drawData);
					}
					else if (drawPlayer.wings == 36)
					{
						drawData = new Terraria.DataStructures.DrawData(glowMaskTexture[213], wingPosition, new Rectangle?(wingRect), new Color(250, 250, 250, 0) * num61 * (1f - shadow), drawPlayer.bodyRotation, wingOrigin, 1.06f, dir, 0);
						drawData.shader = num22;
						playerDrawData.Add(drawData);
						Vector2 glowOffset = new Vector2(0f, 2f - shadow * 2f);
						for (int glowIndex = 0; glowIndex < 4; glowIndex++)
						{
							drawData = new Terraria.DataStructures.DrawData(glowMaskTexture[213], Utils.RotatedBy(glowOffset, MathHelper.PiOver2 * (float)glowIndex, default(Vector2)) + wingPosition, new Rectangle?(wingRect), new Color(127, 127, 127, 127) * num61 * (1f - shadow), drawPlayer.bodyRotation, wingOrigin, 1f, dir, 0);
							drawData.shader = num22;
							playerDrawData.Add(drawData);
						}
					}
					else if (drawPlayer.wings == 31)
					{
						// The tint swings between two reds with period 100 ticks, using a lerp
						// factor from 0.1 to 0.9. Four half-strength copies are spread 0 to 1
						// pixel in the four directions with period 60 ticks, then a full-strength
						// copy is drawn on top.
						Color pulseColor = Color.Lerp(Color.HotPink, Color.Crimson, (float)Math.Cos((double)(MathHelper.TwoPi * ((float)drawPlayer.miscCounter / 100f))) * 0.4f + 0.5f);
						pulseColor.A = 0;
						for (int pulseIndex = 0; pulseIndex < 4; pulseIndex++)
						{
							Vector2 pulseOffset = Utils.RotatedBy(new Vector2((float)Math.Cos((double)(MathHelper.TwoPi * ((float)drawPlayer.miscCounter / 60f))) * 0.5f + 0.5f, 0f), (float)pulseIndex * MathHelper.PiOver2, default(Vector2)) * 1f;
							drawData = new Terraria.DataStructures.DrawData(wingsTexture[drawPlayer.wings], wingPosition + pulseOffset, new Rectangle?(wingRect), pulseColor * num61 * (1f - shadow) * 0.5f, drawPlayer.bodyRotation, wingOrigin, 1f, dir, 0);
							drawData.shader = num22;
							playerDrawData.Add(drawData);
						}
						drawData = new Terraria.DataStructures.DrawData(wingsTexture[drawPlayer.wings], wingPosition, new Rectangle?(wingRect), pulseColor * num61 * (1f - shadow) * 1f, drawPlayer.bodyRotation, wingOrigin, 1f, dir, 0);
						drawData.shader = num22;
						playerDrawData.Add(drawData);
					}
					else if (drawPlayer.wings == 32)
					{
						drawData = new Terraria.DataStructures.DrawData(glowMaskTexture[183], wingPosition, new Rectangle?(wingRect), new Color(250, 250, 250, 0) * num61 * (1f - shadow), drawPlayer.bodyRotation, wingOrigin, 1.06f, dir, 0);
						drawData.shader = num22;
						playerDrawData.Add(drawData);
					}
				}
			}
			// The balloon frame follows the wall clock, not the game tick: milliseconds % 800 /
			// 200 cycles 0 to 3 (650 ms gives frame 3). The anchor comes from OffsetsPlayerOffhand
			// by body row and is mirrored across the width when facing left. Under reversed
			// gravity it is moved up by the height, since the y offset is multiplied by gravDir.
			if (drawPlayer.balloon > 0)
			{
				int balloonFrame = DateTime.Now.Millisecond % 800 / 200;
				Vector2 balloonOffset = OffsetsPlayerOffhand[drawPlayer.bodyFrame.Y / 56];
				if (drawPlayer.direction != 1)
				{
					balloonOffset.X = (float)drawPlayer.width - balloonOffset.X;
				}
				if (drawPlayer.gravDir != 1f)
				{
					balloonOffset.Y -= (float)drawPlayer.height;
				}
				drawData = new Terraria.DataStructures.DrawData(accBalloonTexture[(int)drawPlayer.balloon], new Vector2((float)(int)(Position.X - screenPosition.X + balloonOffset.X), (float)(int)(Position.Y - screenPosition.Y + balloonOffset.Y * drawPlayer.gravDir)), new Rectangle?(new Rectangle(0, accBalloonTexture[(int)drawPlayer.balloon].Height / 4 * balloonFrame, accBalloonTexture[(int)drawPlayer.balloon].Width, accBalloonTexture[(int)drawPlayer.balloon].Height / 4)), immuneAlphaPure6, drawPlayer.bodyRotation, new Vector2((float)(26 + drawPlayer.direction * 4), 28f + drawPlayer.gravDir * 6f), 1f, dir, 0);
				drawData.shader = num21;
				playerDrawData.Add(drawData);
			}
			// Takes back the half mount offset added before the wings; the integer cast and
			// division match that step, so a mount offset of 15 moves 7 both times.
			Position.Y -= (float)((int)mount / 2);
			// Tails are drawn only for a visible player not shown as a wolf or merman. Races 3, 5
			// and 7 each pick a tail texture; TrySwappingTextures with key 390 may replace it, and
			// its result decides whether the extra race-7 layer 6 is drawn on top. The tail is
			// placed 16 pixels behind along facing and uses the leg frame and leg rotation.
			if (!drawPlayer.invis && (drawPlayer.hideWolf || !drawPlayer.wereWolf) && (drawPlayer.hideMerman || !drawPlayer.merman))
			{
				Texture2D tailTexture = null;
				if (drawPlayer.race.ID == 3)
				{
					tailTexture = Procs.CatTails[drawPlayer.RaceTail].GetSprite();
				}
				if (drawPlayer.race.ID == 5)
				{
					tailTexture = Procs.RaccoonTail.GetSprite();
				}
				if (drawPlayer.race.ID == 7)
				{
					tailTexture = Procs.FoxSprites[4 + drawPlayer.RaceTail].GetSprite();
				}
				bool tailHidden = Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 390, ref tailTexture);
				if (tailTexture != null)
				{
					drawData = new Terraria.DataStructures.DrawData(tailTexture, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2) - 16f * (float)drawPlayer.direction), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.legFrame), immuneAlpha6, drawPlayer.legRotation, vector2, 1f, dir, 0);
					playerDrawData.Add(drawData);
				}
				if (drawPlayer.RaceID == 7 && drawPlayer.RaceTail == 0 && !tailHidden)
				{
					tailTexture = Procs.FoxSprites[6].GetSprite();
					drawData = new Terraria.DataStructures.DrawData(tailTexture, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2) - 16f * (float)drawPlayer.direction), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.legFrame), immuneAlpha2, drawPlayer.legRotation, vector2, 1f, dir, 0);
					playerDrawData.Add(drawData);
				}
			}
			// Base skin under the clothes, skipped for three body armor ids. Race 6 draws its own
			// body sprite with the leg frame. Other races draw skin layer 3 and, unless one of two
			// leg armors or shoe 15 covers them, skin layer 10 with the leg color. Each skin
			// variant owns 15 consecutive swap keys, so variant 2 layer 3 uses key 33.
			if (drawPlayer.body != 83 && drawPlayer.body != 82 && drawPlayer.body != 93)
			{
				if (drawPlayer.race.ID == 6)
				{
					drawData = new Terraria.DataStructures.DrawData(Procs.BunnySprites[0].GetTexture, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.legFrame), immuneAlpha5, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
					playerDrawData.Add(drawData);
				}
				else
				{
					drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 3, playerTextures[skinVariant, 3]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlpha5, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
					playerDrawData.Add(drawData);
					if (drawPlayer.legs != 67 && drawPlayer.legs != 106 && drawPlayer.shoe != 15)
					{
						drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 10, playerTextures[skinVariant, 10]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.legFrame), immuneAlpha6, drawPlayer.legRotation, vector2, 1f, dir, 0);
						playerDrawData.Add(drawData);
					}
				}
			}
			// robes draw the shoes before the leg armor, everything else draws legs first
			for (int legLayer = 0; legLayer < 2; legLayer++)
			{
				// Without a robe, legLayer 0 draws the legs and legLayer 1 the shoes; with a robe
				// the test flips, so shoes come first and the robe's leg layer covers them.
				if ((legLayer == 0) != drawPlayer.wearsRobe)
				{
					// Leg armor draws only when no shoe 15 is worn, unless a robe is worn. Its
					// glow mask reuses the leg dye so both layers match. Race 6 and invisible
					// players draw no leg armor.
					if (drawPlayer.legs > 0 && drawPlayer.legs < 157 && (drawPlayer.shoe != 15 || drawPlayer.wearsRobe))
					{
						if (!drawPlayer.invis && !(drawPlayer.RaceID == 6))
						{
							drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 975 + drawPlayer.legs, armorLegTexture[(int)drawPlayer.legs]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.legFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.legFrame.Height + 4f)) + drawPlayer.legPosition + vector, new Rectangle?(drawPlayer.legFrame), immuneAlphaPure8, drawPlayer.legRotation, vector, 1f, dir, 0);
							drawData.shader = num10;
							playerDrawData.Add(drawData);
							if (num32 != -1)
							{
								drawData = new Terraria.DataStructures.DrawData(glowMaskTexture[num32], new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.legFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.legFrame.Height + 4f)) + drawPlayer.legPosition + vector, new Rectangle?(drawPlayer.legFrame), color4, drawPlayer.legRotation, vector, 1f, dir, 0);
								drawData.shader = num10;
								playerDrawData.Add(drawData);
							}
						}
					}
					else if (!(drawPlayer.RaceID == 6))
					{
						// With no leg armor, race 1 under Procs.PantlessGoblins draws only a
						// 6-pixel-high black strip of Procs.EmptyTexture as wide as the player.
						// Otherwise, the pants (skin layer 11) and shoes (skin layer 12) are
						// drawn, unless the player is invisible or wears shoe 15.
						if (drawPlayer.race.ID == 1 && !drawPlayer.wereWolf && !drawPlayer.merman && Procs.PantlessGoblins)
						{
							playerDrawData.Add(new Terraria.DataStructures.DrawData(Procs.EmptyTexture, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.legFrame.Width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.legFrame.Height + 4f)) + drawPlayer.legPosition + vector, new Rectangle?(new Rectangle(0, 0, drawPlayer.width, 6)), Color.Black));
						}
						else if (!drawPlayer.invis && drawPlayer.shoe != 15)
						{
							playerDrawData.Add(new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 11, playerTextures[skinVariant, 11]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.legFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.legFrame.Height + 4f)) + drawPlayer.legPosition + vector, new Rectangle?(drawPlayer.legFrame), immuneAlphaPure3, drawPlayer.legRotation, vector, 1f, dir, 0));
							playerDrawData.Add(new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 12, playerTextures[skinVariant, 12]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.legFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.legFrame.Height + 4f)) + drawPlayer.legPosition + vector, new Rectangle?(drawPlayer.legFrame), immuneAlphaPure4, drawPlayer.legRotation, vector, 1f, dir, 0));
						}
					}
				}
				else if (!(drawPlayer.RaceID == 6) && drawPlayer.shoe > 0 && drawPlayer.shoe < 9)
				{
					drawData = new Terraria.DataStructures.DrawData(accShoesTexture[(int)drawPlayer.shoe], new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.legFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.legFrame.Height + 4f)) + drawPlayer.legPosition + vector, new Rectangle?(drawPlayer.legFrame), immuneAlphaPure8, drawPlayer.legRotation, vector, 1f, dir, 0);
					drawData.shader = num15;
					playerDrawData.Add(drawData);
				}
			}
			// Skin variant 3 gets an extra clothing layer 14 over the legs when no body armor in
			// the loaded range is worn.
			if (!(drawPlayer.RaceID == 6) && skinVariant == 3 && (drawPlayer.body <= 0 || drawPlayer.body >= 181) && !drawPlayer.invis)
			{
				drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 14, playerTextures[skinVariant, 14]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.legFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.legFrame.Height + 4f)) + drawPlayer.legPosition + vector, new Rectangle?(drawPlayer.legFrame), immuneAlphaPure, drawPlayer.legRotation, vector, 1f, dir, 0);
				playerDrawData.Add(drawData);
			}
			// Body armor texture is picked by sex, with separate swap key bases for female and
			// male. The source is trimmed by num18 on the left, and the sprite is moved right by
			// the same amount, so the rest stays aligned. When facing left the move is dropped,
			// because the flip puts the trimmed edge on the other side.
			if (!(drawPlayer.RaceID == 6) && drawPlayer.body > 0 && drawPlayer.body < 181)
			{
				Rectangle sourceRect = drawPlayer.bodyFrame;
				int num73 = num18;
				sourceRect.X += num73;
				sourceRect.Width -= num73;
				if (drawPlayer.direction == -1)
				{
					num73 = 0;
				}
				// Invisibility hides body armor only for body ids 21 and 207; any other armor
				// still draws while invisible.
				if (!drawPlayer.invis || (drawPlayer.body != 21 && drawPlayer.body != 207))
				{
					Texture2D tex3;
					if (!(drawPlayer.Male))
					{
						tex3 = Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 1169 + drawPlayer.body, femaleBodyTexture[(int)drawPlayer.body]);
					}
					else
					{
						tex3 = Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 586 + drawPlayer.body, armorBodyTexture[(int)drawPlayer.body]);
					}
					drawData = new Terraria.DataStructures.DrawData(tex3, new Vector2((float)((int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)) + num73), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(sourceRect), immuneAlphaPure6, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
					drawData.shader = num9;
					playerDrawData.Add(drawData);
					if (num30 != -1)
					{
						drawData = new Terraria.DataStructures.DrawData(glowMaskTexture[num30], new Vector2((float)((int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)) + num73), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(sourceRect), color2, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
						drawData.shader = num9;
						playerDrawData.Add(drawData);
					}
				}
				// For drawingPlayerHead bodies, skin layer 5 is drawn over the armor torso so
				// those pieces show skin.
				if (drawingPlayerHead && !drawPlayer.invis)
				{
					drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 5, playerTextures[skinVariant, 5]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlpha5, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
					playerDrawData.Add(drawData);
				}
			}
			else if (!(drawPlayer.invis))
			{
				if (!(drawPlayer.race.ID == 6))
				{
					if (!(drawPlayer.Male))
					{
						drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 4, playerTextures[skinVariant, 4]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure2, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
						playerDrawData.Add(drawData);
						drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 6, playerTextures[skinVariant, 6]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
						playerDrawData.Add(drawData);
					}
					else
					{
						drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 4, playerTextures[skinVariant, 4]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure2, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
						playerDrawData.Add(drawData);
						drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 6, playerTextures[skinVariant, 6]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
						playerDrawData.Add(drawData);
					}
					drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 5, playerTextures[skinVariant, 5]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlpha5, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
					playerDrawData.Add(drawData);
				}
			}
			// Off-hand accessory layer, drawn between the body and the head so that the head
			// covers it.
			if (!(drawPlayer.RaceID == 6) && drawPlayer.handoff > 0 && drawPlayer.handoff < 12)
			{
				drawData = new Terraria.DataStructures.DrawData(accHandsOffTexture[(int)drawPlayer.handoff], new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure6, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
				drawData.shader = num12;
				playerDrawData.Add(drawData);
			}
			// The waist accessory uses the leg frame, but any frame at y 1064 or below (row 19 and
			// later at 56 pixels) falls back to row 0.
			if (!(drawPlayer.RaceID == 6) && drawPlayer.waist > 0 && drawPlayer.waist < 12)
			{
				Rectangle sourceRect8 = drawPlayer.legFrame;
				if (sourceRect8.Y >= 1064)
				{
					sourceRect8.Y = 0;
				}
				drawData = new Terraria.DataStructures.DrawData(accWaistTexture[(int)drawPlayer.waist], new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.legFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.legFrame.Height + 4f)) + drawPlayer.legPosition + vector, new Rectangle?(sourceRect8), immuneAlphaPure8, drawPlayer.legRotation, vector, 1f, dir, 0);
				drawData.shader = num16;
				playerDrawData.Add(drawData);
			}
			if (!(drawPlayer.RaceID == 6) && drawPlayer.neck > 0 && drawPlayer.neck < 9)
			{
				drawData = new Terraria.DataStructures.DrawData(accNeckTexture[(int)drawPlayer.neck], new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure6, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
				drawData.shader = num19;
				playerDrawData.Add(drawData);
			}
			// Race 4 gets a horn texture behind the head. Swap key 388 may replace it or supply
			// one for other races, so the null check is needed before drawing.
			if (!(drawPlayer.RaceID == 6) && !(drawPlayer.wereWolf) && !(drawPlayer.merman))
			{
				Texture2D tex2 = null;
				if (drawPlayer.race.ID == 4)
				{
					tex2 = Procs.DemonBackHorn.GetSprite();
				}
				Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 388, ref tex2);
				if (!(tex2 == null))
				{
					drawData = new Terraria.DataStructures.DrawData(tex2, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.bodyFrame), immuneAlpha2, drawPlayer.headRotation, vector3, 1f, dir, 0);
					playerDrawData.Add(drawData);
				}
			}
			// Head skin is drawn unless invisible or wearing head 38 or 48. Several races swap the
			// base head texture, and key skinVariant*15 may replace it. The race-7 overlay is
			// drawn only when no swap happened. Race 2 skips the eye-white (layer 1) and eye
			// (layer 2) layers.
			if (!drawPlayer.invis && drawPlayer.head != 38 && drawPlayer.head != 48)
			{
				if (!(drawPlayer.race.ID == 6))
				{
					Texture2D tex6 = playerTextures[skinVariant, 0];
					if (drawPlayer.race.ID == 1)
					{
						tex6 = Procs.GoblinHead.GetSprite();
					}
					if (drawPlayer.race.ID == 2)
					{
						tex6 = Procs.SkeletonHead.GetSprite();
					}
					if (drawPlayer.race.ID == 3)
					{
						tex6 = Procs.CatHead.GetSprite();
					}
					if (drawPlayer.race.ID == 5)
					{
						tex6 = Procs.RaccoonHead.GetSprite();
					}
					if (drawPlayer.race.ID == 7)
					{
						tex6 = Procs.FoxSprites[0].GetSprite();
					}
					bool hide = Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15, ref tex6);
					drawData = new Terraria.DataStructures.DrawData(tex6, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.bodyFrame), immuneAlpha4, drawPlayer.headRotation, vector3, 1f, dir, 0);
					playerDrawData.Add(drawData);
					if (drawPlayer.RaceID == 7 && !hide)
					{
						tex6 = Procs.FoxSprites[3].GetSprite();
						drawData = new Terraria.DataStructures.DrawData(tex6, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.bodyFrame), immuneAlpha2, drawPlayer.headRotation, vector3, 1f, dir, 0);
						playerDrawData.Add(drawData);
					}
					if (!(drawPlayer.race.ID == 2))
					{
						drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 1, playerTextures[skinVariant, 1]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.bodyFrame), immuneAlpha2, drawPlayer.headRotation, vector3, 1f, dir, 0);
						playerDrawData.Add(drawData);
						drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 2, playerTextures[skinVariant, 2]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.bodyFrame), immuneAlpha3, drawPlayer.headRotation, vector3, 1f, dir, 0);
						playerDrawData.Add(drawData);
					}
					if (drawPlayer.yoraiz0rDarkness)
					{
						drawData = new Terraria.DataStructures.DrawData(extraTexture[67], new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.bodyFrame), immuneAlpha4, drawPlayer.headRotation, vector3, 1f, dir, 0);
						playerDrawData.Add(drawData);
					}
				}
				else
				{
					// Race 6 draws its head sprite with the leg frame, placed like the leg layers.
					drawData = new Terraria.DataStructures.DrawData(Procs.BunnySprites[1].GetTexture, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.legFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.legFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.legFrame), immuneAlpha3, drawPlayer.headRotation, vector3, 1f, dir, 0);
					playerDrawData.Add(drawData);
				}
			}
			// flag4 heads draw the helmet first and then the full hair over it, so the hair is
			// drawn in front of the helmet.
			if (!(drawPlayer.RaceID == 6) && flag4)
			{
				drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 781 + drawPlayer.head, armorHeadTexture[(int)drawPlayer.head]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure5, drawPlayer.headRotation, vector3, 1f, dir, 0);
				drawData.shader = num8;
				playerDrawData.Add(drawData);
				if (!drawPlayer.invis)
				{
					drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 120 + drawPlayer.hair, playerHairTexture[drawPlayer.hair]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(bodyFrame), immuneAlpha, drawPlayer.headRotation, vector3, 1f, dir, 0);
					drawData.shader = -hairDye;
					playerDrawData.Add(drawData);
				}
			}
			// flag5 heads draw the alternate hair here, before the head armor added by the
			// branches below.
			if (!(drawPlayer.RaceID == 6) && flag5 && !drawPlayer.invis)
			{
				drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 254 + drawPlayer.hair, playerHairAltTexture[drawPlayer.hair]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(bodyFrame), immuneAlpha, drawPlayer.headRotation, vector3, 1f, dir, 0);
				drawData.shader = -hairDye;
				playerDrawData.Add(drawData);
			}
			// Head 23 draws hair below its armor.
			if (!(drawPlayer.RaceID == 6) && drawPlayer.head == 23)
			{
				if (!drawPlayer.invis)
				{
					drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 120 + drawPlayer.hair, playerHairTexture[drawPlayer.hair]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(bodyFrame), immuneAlpha, drawPlayer.headRotation, vector3, 1f, dir, 0);
					drawData.shader = -hairDye;
					playerDrawData.Add(drawData);
				}
				drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 781 + drawPlayer.head, armorHeadTexture[(int)drawPlayer.head]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure5, drawPlayer.headRotation, vector3, 1f, dir, 0);
				drawData.shader = num8;
				playerDrawData.Add(drawData);
			}
			else if (!(drawPlayer.RaceID == 6) && (drawPlayer.head == 14 || drawPlayer.head == 56 || drawPlayer.head == 114 || drawPlayer.head == 158 || drawPlayer.head == 82 || drawPlayer.head == 180))
			{
				Rectangle sourceRect10 = drawPlayer.bodyFrame;
				Vector2 origin7 = vector3;
				if (drawPlayer.gravDir == 1f)
				{
					if (sourceRect10.Y != 0)
					{
						sourceRect10.Y -= 2;
						sourceRect10.Height -= 8;
						origin7.Y += 2f;
					}
				}
				else if (sourceRect10.Y != 0)
				{
					sourceRect10.Y -= 2;
					origin7.Y -= 10f;
					sourceRect10.Height -= 8;
				}
				drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 781 + drawPlayer.head, armorHeadTexture[(int)drawPlayer.head]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(sourceRect10), immuneAlphaPure5, drawPlayer.headRotation, origin7, 1f, dir, 0);
				drawData.shader = (int)num8;
				playerDrawData.Add(drawData);
			}
			else if (!(drawPlayer.RaceID == 6) && drawPlayer.head > 0 && drawPlayer.head < 193 && drawPlayer.head != 28)
			{
				// Invisibility hides only head ids 38 and 39 here; other helmets still draw.
				if (!drawPlayer.invis || (drawPlayer.head != 39 && drawPlayer.head != 38))
				{
					if (drawPlayer.head == 28)
					{
						int num68 = 0;
						int num69 = 0;
						if (drawPlayer.armor[num69] != null && drawPlayer.armor[num69].type == 205 && drawPlayer.armor[num69].stack > 0)
						{
							num68 += drawPlayer.armor[num69].stack;
						}
						num69 = 10;
						if (drawPlayer.armor[num69] != null && drawPlayer.armor[num69].type == 205 && drawPlayer.armor[num69].stack > 0)
						{
							num68 += drawPlayer.armor[num69].stack;
						}
						float num70 = 0.05235988f;
						float num71 = num70 * (float)drawPlayer.position.X % 6.28318548f;
						for (int k = 0; k < num68; k++)
						{
							float num72 = Utils.RotatedBy(Vector2.UnitY, num71 + num70 * (float)k, default(Vector2)).X * ((float)k / 30f) * 2f;
							drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 781 + drawPlayer.head, armorHeadTexture[drawPlayer.head]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)) + num72, (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f - 4f * (float)k)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure5, drawPlayer.headRotation, vector3, 1f, dir, 0);
							drawData.shader = (int)num8;
							playerDrawData.Add(drawData);
						}
					}
					else
					{
						drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 781 + drawPlayer.head, armorHeadTexture[(int)drawPlayer.head]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure5, drawPlayer.headRotation, vector3, 1f, dir, 0);
						drawData.shader = (int)num8;
						playerDrawData.Add(drawData);
						// The head glow mask reuses the head dye so it stays aligned in color with
						// the helmet under it.
						if (num29 != -1)
						{
							drawData = new Terraria.DataStructures.DrawData(glowMaskTexture[num29], new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.bodyFrame), color, drawPlayer.headRotation, vector3, 1f, dir, 0);
							drawData.shader = (int)num8;
							playerDrawData.Add(drawData);
						}
					}
				}
			}
			else if (!(drawPlayer.RaceID == 6) && !drawPlayer.invis && drawPlayer.face != 3 && drawPlayer.face != 2 && drawPlayer.face != 4)
			{
				drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 120 + drawPlayer.hair, playerHairTexture[drawPlayer.hair]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(bodyFrame), immuneAlpha, drawPlayer.headRotation, vector3, 1f, dir, 0);
				drawData.shader = -hairDye;
				playerDrawData.Add(drawData);
			}
			// Ears and front horns are skipped in wolf or merman form. Race 6 takes its sprite
			// from RaceTail with the leg frame. Other races pick a texture, swap key 389 may
			// replace it, and race 4 uses the unshaded white color instead of the head skin color.
			if (!drawPlayer.wereWolf && !drawPlayer.merman)
			{
				Texture2D tex7 = null;
				Color color6 = immuneAlpha4;
				if (drawPlayer.RaceID == 6)
				{
					tex7 = Procs.BunnySprites[2 + drawPlayer.RaceTail].GetSprite();
					drawData = new Terraria.DataStructures.DrawData(tex7, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.legFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.legFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.legFrame), color6, drawPlayer.headRotation, vector3, 1f, dir, 0);
					playerDrawData.Add(drawData);
				}
				else
				{
					if (drawPlayer.race.ID == 1)
					{
						tex7 = Procs.GoblinEars.GetSprite();
					}
					if (drawPlayer.race.ID == 3)
					{
						tex7 = Procs.CatEars.GetSprite();
					}
					if (drawPlayer.race.ID == 4)
					{
						tex7 = Procs.DemonFrontHorn.GetSprite();
						color6 = immuneAlpha2;
					}
					if (drawPlayer.race.ID == 5)
					{
						tex7 = Procs.RaccoonEar.GetSprite();
					}
					if (drawPlayer.race.ID == 7)
					{
						tex7 = Procs.FoxSprites[1].GetSprite();
					}
					bool earsHidden = Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 389, ref tex7);
					if (!(tex7 == null))
					{
						drawData = new Terraria.DataStructures.DrawData(tex7, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.bodyFrame), color6, drawPlayer.headRotation, vector3, 1f, dir, 0);
						playerDrawData.Add(drawData);
					}
					if (drawPlayer.RaceID == 7 && !earsHidden)
					{
						tex7 = Procs.FoxSprites[2].GetSprite();
						drawData = new Terraria.DataStructures.DrawData(tex7, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.bodyFrame), immuneAlpha2, drawPlayer.headRotation, vector3, 1f, dir, 0);
						playerDrawData.Add(drawData);
					}
				}
			}
			// This head adds seven extra copies at the flame positions, halved, with tint fading
			// from 110 down to 50, over a base copy at 110.
			if (drawPlayer.head == 137)
			{
				drawData = new Terraria.DataStructures.DrawData(jackHatTexture, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.bodyFrame), new Color(110, 110, 110, 110), drawPlayer.headRotation, vector3, 1f, dir, 0);
				playerDrawData.Add(drawData);
				for (int m = 0; m < 7; m++)
				{
					Color color7 = new Color(110 - m * 10, 110 - m * 10, 110 - m * 10, 110 - m * 10);
					Vector2 vector4 = new Vector2((float)rand.Next(-10, 11) * 0.2f, (float)rand.Next(-10, 11) * 0.2f);
					vector4.X = (float)drawPlayer.itemFlamePos[m].X;
					vector4.Y = (float)drawPlayer.itemFlamePos[m].Y;
					vector4 *= 0.5f;
					drawData = new Terraria.DataStructures.DrawData(jackHatTexture, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3 + vector4, new Rectangle?(drawPlayer.bodyFrame), color7, drawPlayer.headRotation, vector3, 1f, dir, 0);
					playerDrawData.Add(drawData);
				}
			}
			// Face accessory 7 uses a fixed grey tint that ignores lighting; other faces use the
			// head armor color. Both use the face dye.
			if (drawPlayer.face > 0 && drawPlayer.face < 9)
			{
				if (drawPlayer.face == 7)
				{
					drawData = new Terraria.DataStructures.DrawData(accFaceTexture[(int)drawPlayer.face], new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.bodyFrame), new Color(200, 200, 200, 200), drawPlayer.headRotation, vector3, 1f, dir, 0);
					drawData.shader = num20;
					playerDrawData.Add(drawData);
				}
				else
				{
					drawData = new Terraria.DataStructures.DrawData(accFaceTexture[(int)drawPlayer.face], new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.headPosition + vector3, new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure5, drawPlayer.headRotation, vector3, 1f, dir, 0);
					drawData.shader = num20;
					playerDrawData.Add(drawData);
				}
			}
			// Mount layers 2 and 3 go over the head and face.
			if (drawPlayer.mount.Active)
			{
				drawPlayer.mount.Draw(playerDrawData, 2, drawPlayer, Position, immuneAlphaPure7, dir, shadow);
				drawPlayer.mount.Draw(playerDrawData, 3, drawPlayer, Position, immuneAlphaPure7, dir, shadow);
			}
			// Pulley sprite shown only while no item is in use. It sits 24 pixels above center
			// along gravity, and its frame is picked from two rows by pulleyFrame. Direction 2
			// centers it with no tilt; otherwise it is shifted 10 pixels forward and tilted 0.35
			// radians against facing.
			if (drawPlayer.pulley && drawPlayer.itemAnimation == 0)
			{
				if (drawPlayer.pulleyDir == 2)
				{
					int num76 = -26;
					int num77 = 0;
					float num78 = 0f;
					drawData = new Terraria.DataStructures.DrawData(pulleyTexture, new Vector2((float)(int)(Position.X - screenPosition.X + (float)(drawPlayer.width / 2) - (float)(9 * drawPlayer.direction)) + (float)num77 * (float)drawPlayer.direction, (float)(int)(Position.Y - screenPosition.Y + (float)(drawPlayer.height / 2) + 2f * drawPlayer.gravDir + (float)num76 * drawPlayer.gravDir)), new Rectangle?(new Rectangle(0, pulleyTexture.Height / 2 * drawPlayer.pulleyFrame, pulleyTexture.Width, pulleyTexture.Height / 2)), immuneAlphaPure5, num78, new Vector2((float)(pulleyTexture.Width / 2), (float)(pulleyTexture.Height / 4)), 1f, dir, 0);
					playerDrawData.Add(drawData);
				}
				else
				{
					int num76 = -26;
					int num77 = 10;
					float num78 = 0.35f * (float)(-(float)drawPlayer.direction);
					drawData = new Terraria.DataStructures.DrawData(pulleyTexture, new Vector2((float)(int)(Position.X - screenPosition.X + (float)(drawPlayer.width / 2) - (float)(9 * drawPlayer.direction)) + (float)num77 * (float)drawPlayer.direction, (float)(int)(Position.Y - screenPosition.Y + (float)(drawPlayer.height / 2) + 2f * drawPlayer.gravDir + (float)num76 * drawPlayer.gravDir)), new Rectangle?(new Rectangle(0, pulleyTexture.Height / 2 * drawPlayer.pulleyFrame, pulleyTexture.Width, pulleyTexture.Height / 2)), immuneAlphaPure5, num78, new Vector2((float)(pulleyTexture.Width / 2), (float)(pulleyTexture.Height / 4)), 1f, dir, 0);
					playerDrawData.Add(drawData);
				}
			}
			// On a minecart, the shield swaps places with the layer added just before it, so it is
			// drawn before that layer.
			if (drawPlayer.shield > 0 && drawPlayer.shield < 6)
			{
				drawData = new Terraria.DataStructures.DrawData(accShieldTexture[(int)drawPlayer.shield], new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure6, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
				drawData.shader = num17;
				playerDrawData.Add(drawData);
				if (drawPlayer.mount.Cart)
				{
					playerDrawData.Reverse(playerDrawData.Count - 2, 2);
				}
			}
			// The solar shield texture is chosen by shield count (1 picks extra texture 61). Its
			// angle comes from the first shield's offset with y halved, plus π when facing left,
			// plus a small 0.0628-radian tilt toward facing.
			if (drawPlayer.solarShields > 0 && shadow == 0f && !drawPlayer.dead)
			{
				Texture2D tex8 = extraTexture[61 + (int)drawPlayer.solarShields - 1];
				Color color8 = new Color(250, 250, 250, 127);
				float rotation2 = (drawPlayer.solarShieldPos[0] * new Vector2(1f, 0.5f)).ToRotation();
				if (drawPlayer.direction == -1)
				{
					rotation2 += MathHelper.Pi;
				}
				rotation2 += 0.0628318548f * (float)drawPlayer.direction;
				drawData = new Terraria.DataStructures.DrawData(tex8, new Vector2((float)(int)(Position.X - screenPosition.X + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)(drawPlayer.height / 2))) + drawPlayer.solarShieldPos[0], default(Rectangle?), color8, rotation2, tex8.Size() / 2f, 1f, dir, 0);
				drawData.shader = num9;
				playerDrawData.Add(drawData);
			}
			// For most held projectiles the draw slot is recorded here, before the item and arm
			// layers, so the arms end up over the projectile.
			if (drawPlayer.heldProj >= 0 && shadow == 0f && !flag3)
			{
				num = playerDrawData.Count;
			}
			// The item color is sampled at the body center tile. Item 678 ignores lighting, and
			// the stealth sets tint ranged weapons with the same blue or cyan fade used on the
			// armor.
			Color color9 = Lighting.GetColor((int)((double)(Position.X + (float)drawPlayer.width * 0.5) / 16.0), (int)((double)(Position.Y + (float)drawPlayer.height * 0.5) / 16.0));
			if (drawPlayer.inventory[drawPlayer.selectedItem].type == 678)
			{
				color9 = Color.White;
			}
			if (drawPlayer.shroomiteStealth && drawPlayer.inventory[drawPlayer.selectedItem].ranged)
			{
				float num79 = drawPlayer.stealth;
				if ((double)num79 < 0.03)
				{
					num79 = 0.03f;
				}
				float num80 = (1f + num79 * 10f) / 11f;
				color9 = new Color((byte)(color9.R * num79), (byte)(color9.G * num79), (byte)(color9.B * num80), (byte)(color9.A * num79));
			}
			if (drawPlayer.setVortex && drawPlayer.inventory[drawPlayer.selectedItem].ranged)
			{
				float num81 = drawPlayer.stealth;
				if ((double)num81 < 0.03)
				{
					num81 = 0.03f;
				}
				color9 = Utils.MultiplyRGBA(color9, new Color(Vector4.Lerp(Vector4.One, new Vector4(0f, 0.12f, 0.16f, 0f), 1f - num81)));
			}
			// The held item is drawn only in the normal pass, while not frozen or dead, while
			// swinging or holding with a hold style (not on a pulley), and when the item allows
			// its graphic (and, when wet, allows wet use). GetItemLight may then brighten color9
			// for the item.
			if (shadow == 0f && !drawPlayer.frozen && (drawPlayer.itemAnimation > 0 || (drawPlayer.inventory[drawPlayer.selectedItem].holdStyle > 0 && !drawPlayer.pulley)) && drawPlayer.inventory[drawPlayer.selectedItem].type > 0 && !drawPlayer.dead && !drawPlayer.inventory[drawPlayer.selectedItem].noUseGraphic && (!drawPlayer.wet || !drawPlayer.inventory[drawPlayer.selectedItem].noWet))
			{
				ItemSlot.GetItemLight(ref color9, drawPlayer.inventory[drawPlayer.selectedItem], false);
				// This item cycles nine rows, advancing every 6 ticks: miscCounter % 54 / 6, so 20
				// gives row 3. A glow texture is drawn over it at half strength.
				if (drawPlayer.inventory[drawPlayer.selectedItem].type == 3476)
				{
					Texture2D value13 = extraTexture[64];
					Rectangle rectangle7 = value13.Frame(1, 9, 0, drawPlayer.miscCounter % 54 / 6);
					Vector2 origin8 = new Vector2((float)(rectangle7.Width / 2 * drawPlayer.direction), 0f);
					Vector2 origin9 = rectangle7.Size() / 2f;
					drawData = new Terraria.DataStructures.DrawData(value13, Utils.Floor(value - screenPosition + origin8), new Rectangle?(rectangle7), Utils.MultiplyRGBA(drawPlayer.inventory[drawPlayer.selectedItem].GetAlpha(color9), new Color(new Vector4(0.5f, 0.5f, 0.5f, 0.8f))), drawPlayer.itemRotation, origin9, drawPlayer.inventory[drawPlayer.selectedItem].scale, dir2, 0);
					playerDrawData.Add(drawData);
					value13 = glowMaskTexture[182];
					drawData = new Terraria.DataStructures.DrawData(value13, Utils.Floor(value - screenPosition + origin8), new Rectangle?(rectangle7), new Color(250, 250, 250, drawPlayer.inventory[drawPlayer.selectedItem].alpha) * 0.5f, drawPlayer.itemRotation, origin9, drawPlayer.inventory[drawPlayer.selectedItem].scale, dir2, 0);
					playerDrawData.Add(drawData);
				}
				else if (drawPlayer.inventory[drawPlayer.selectedItem].useStyle == 5)
				{
					// Item.staff is only indexed for types below ItemID.Count; any other type is
					// treated as not a staff.
					bool flag8 = ((drawPlayer.inventory[drawPlayer.selectedItem].type < ItemID.Count) ? Item.staff[drawPlayer.inventory[drawPlayer.selectedItem].type] : false);
					Rectangle rectangle8 = new Rectangle(0, 0, itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Width, itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Height);
					if (drawPlayer.inventory[drawPlayer.selectedItem].type == 75)
					{
						rectangle8.Y /= 8;
					}
					// Staffs are drawn diagonally: 0.785 radians, about a quarter of π, are added
					// along facing, with the pivot at a bottom corner. Under reversed gravity the
					// angle turns a further 1.57 radians and the pivot moves to a top corner.
					// Facing left moves the pivot to the far side and shifts the sprite back by
					// the texture width.
					if (flag8)
					{
						float num83 = drawPlayer.itemRotation + 0.785f * (float)drawPlayer.direction;
						int num84 = 0;
						int num85 = 0;
						Vector2 origin10 = new Vector2(0f, (float)itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Height);
						if (drawPlayer.inventory[drawPlayer.selectedItem].type == 3210)
						{
							num84 = (int)(8 * -drawPlayer.direction);
							num85 = (int)(2f * drawPlayer.gravDir);
						}
						if (drawPlayer.gravDir == -1f)
						{
							if (drawPlayer.direction == -1)
							{
								num83 += 1.57f;
								origin10 = new Vector2((float)itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Width, 0f);
								num84 -= itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Width;
							}
							else
							{
								num83 -= 1.57f;
								origin10 = Vector2.Zero;
							}
						}
						else if (drawPlayer.direction == -1)
						{
							origin10 = new Vector2((float)itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Width, (float)itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Height);
							num84 -= itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Width;
						}
						drawData = new Terraria.DataStructures.DrawData(itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type], new Vector2((float)(int)(value.X - screenPosition.X + origin10.X + (float)num84), (float)(int)(value.Y - screenPosition.Y + (float)num85)), new Rectangle?(rectangle8), drawPlayer.inventory[drawPlayer.selectedItem].GetAlpha(color9), num83, origin10, drawPlayer.inventory[drawPlayer.selectedItem].scale, dir2, 0);
						playerDrawData.Add(drawData);
					}
					else
					{
						// Other held items are placed using DrawPlayerItemPos. Its x gives how far
						// the grip sits from the sprite, and its y sets the vertical offset. The
						// pivot is on the near side when facing right, and the width plus that x
						// when facing left. Tint and glow mask layers reuse the same placement.
						Vector2 origin11 = new Vector2((float)(itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Width / 2), (float)(itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Height / 2));
						Vector2 vector5 = DrawPlayerItemPos(drawPlayer.gravDir, drawPlayer.inventory[drawPlayer.selectedItem].type);
						int num86 = (int)vector5.X;
						origin11.Y = vector5.Y;
						Vector2 origin12 = new Vector2((float)(-(float)num86), (float)(itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Height / 2));
						if (drawPlayer.direction == -1)
						{
							origin12 = new Vector2((float)(itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Width + num86), (float)(itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Height / 2));
						}
						drawData = new Terraria.DataStructures.DrawData(itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type], new Vector2((float)(int)(value.X - screenPosition.X + origin11.X), (float)(int)(value.Y - screenPosition.Y + origin11.Y)), new Rectangle?(rectangle8), drawPlayer.inventory[drawPlayer.selectedItem].GetAlpha(color9), drawPlayer.itemRotation, origin12, drawPlayer.inventory[drawPlayer.selectedItem].scale, dir2, 0);
						playerDrawData.Add(drawData);
						if (drawPlayer.inventory[drawPlayer.selectedItem].color != default(Color))
						{
							drawData = new Terraria.DataStructures.DrawData(itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type], new Vector2((float)(int)(value.X - screenPosition.X + origin11.X), (float)(int)(value.Y - screenPosition.Y + origin11.Y)), new Rectangle?(rectangle8), drawPlayer.inventory[drawPlayer.selectedItem].GetColor(color9), drawPlayer.itemRotation, origin12, drawPlayer.inventory[drawPlayer.selectedItem].scale, dir2, 0);
							playerDrawData.Add(drawData);
						}
						if (drawPlayer.inventory[drawPlayer.selectedItem].glowMask != -1)
						{
							drawData = new Terraria.DataStructures.DrawData(glowMaskTexture[(int)drawPlayer.inventory[drawPlayer.selectedItem].glowMask], new Vector2((float)(int)(value.X - screenPosition.X + origin11.X), (float)(int)(value.Y - screenPosition.Y + origin11.Y)), new Rectangle?(rectangle8), new Color(250, 250, 250, drawPlayer.inventory[drawPlayer.selectedItem].alpha), drawPlayer.itemRotation, origin12, drawPlayer.inventory[drawPlayer.selectedItem].scale, dir2, 0);
							playerDrawData.Add(drawData);
						}
					}
				}
				else
				{
					// Under reversed gravity the pivot sits on the top edge; under normal gravity
					// it sits on the bottom edge, at x = width * (1 - direction) / 2.
					if (drawPlayer.gravDir == -1f)
					{
						Rectangle value15 = new Rectangle(0, 0, itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Width, itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Height);
						if (drawPlayer.inventory[drawPlayer.selectedItem].type == 75)
						{
							value15.Y /= 8;
						}
						drawData = new Terraria.DataStructures.DrawData(itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type], new Vector2((float)(int)(value.X - screenPosition.X), (float)(int)(value.Y - screenPosition.Y)), new Rectangle?(value15), drawPlayer.inventory[drawPlayer.selectedItem].GetAlpha(color9), drawPlayer.itemRotation, new Vector2((float)itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Width * 0.5f - (float)itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Width * 0.5f * (float)drawPlayer.direction, 0f), drawPlayer.inventory[drawPlayer.selectedItem].scale, dir2, 0);
						playerDrawData.Add(drawData);
						if (drawPlayer.inventory[drawPlayer.selectedItem].color != default(Color))
						{
							drawData = new Terraria.DataStructures.DrawData(itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type], new Vector2((float)(int)(value.X - screenPosition.X), (float)(int)(value.Y - screenPosition.Y)), new Rectangle?(value15), drawPlayer.inventory[drawPlayer.selectedItem].GetColor(color9), drawPlayer.itemRotation, new Vector2((float)itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Width * 0.5f - (float)itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Width * 0.5f * (float)drawPlayer.direction, 0f), drawPlayer.inventory[drawPlayer.selectedItem].scale, dir2, 0);
							playerDrawData.Add(drawData);
						}
						if (drawPlayer.inventory[drawPlayer.selectedItem].glowMask != -1)
						{
							drawData = new Terraria.DataStructures.DrawData(glowMaskTexture[(int)drawPlayer.inventory[drawPlayer.selectedItem].glowMask], new Vector2((float)(int)(value.X - screenPosition.X), (float)(int)(value.Y - screenPosition.Y)), new Rectangle?(value15), new Color(250, 250, 250, drawPlayer.inventory[drawPlayer.selectedItem].alpha), drawPlayer.itemRotation, new Vector2((float)itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Width * 0.5f - (float)itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Width * 0.5f * (float)drawPlayer.direction, 0f), drawPlayer.inventory[drawPlayer.selectedItem].scale, dir2, 0);
							playerDrawData.Add(drawData);
						}
					}
					else
					{
						// These two item types are drawn vertically flipped under normal gravity
						// and unflipped under reversed gravity, the opposite of other items.
						if (drawPlayer.inventory[drawPlayer.selectedItem].type == 425 || drawPlayer.inventory[drawPlayer.selectedItem].type == 507)
						{
							if (drawPlayer.gravDir == 1f)
							{
								if (drawPlayer.direction == 1)
								{
									dir2 = SpriteEffects.FlipVertically;
								}
								else
								{
									dir2 = (SpriteEffects.FlipVertically | SpriteEffects.FlipHorizontally);
								}
							}
							else if (drawPlayer.direction == 1)
							{
								dir2 = SpriteEffects.None;
							}
							else
							{
								dir2 = SpriteEffects.FlipHorizontally;
							}
						}
						int type4 = drawPlayer.inventory[drawPlayer.selectedItem].type;
						Rectangle value16 = new Rectangle(0, 0, itemTexture[type4].Width, itemTexture[type4].Height);
						if (drawPlayer.inventory[drawPlayer.selectedItem].type == 75)
						{
							value16.Y /= 8;
						}
						drawData = new Terraria.DataStructures.DrawData(itemTexture[type4], new Vector2((float)(int)(value.X - screenPosition.X), (float)(int)(value.Y - screenPosition.Y)), new Rectangle?(value16), drawPlayer.inventory[drawPlayer.selectedItem].GetAlpha(color9), drawPlayer.itemRotation, new Vector2((float)itemTexture[type4].Width * 0.5f - (float)itemTexture[type4].Width * 0.5f * (float)drawPlayer.direction, (float)itemTexture[type4].Height), drawPlayer.inventory[drawPlayer.selectedItem].scale, dir2, 0);
						playerDrawData.Add(drawData);
						if (drawPlayer.inventory[drawPlayer.selectedItem].color != default(Color))
						{
							drawData = new Terraria.DataStructures.DrawData(itemTexture[type4], new Vector2((float)(int)(value.X - screenPosition.X), (float)(int)(value.Y - screenPosition.Y)), new Rectangle?(value16), drawPlayer.inventory[drawPlayer.selectedItem].GetColor(color9), drawPlayer.itemRotation, new Vector2((float)itemTexture[type4].Width * 0.5f - (float)itemTexture[type4].Width * 0.5f * (float)drawPlayer.direction, (float)itemTexture[type4].Height), drawPlayer.inventory[drawPlayer.selectedItem].scale, dir2, 0);
							playerDrawData.Add(drawData);
						}
						if (drawPlayer.inventory[drawPlayer.selectedItem].glowMask != -1)
						{
							drawData = new Terraria.DataStructures.DrawData(glowMaskTexture[(int)drawPlayer.inventory[drawPlayer.selectedItem].glowMask], new Vector2((float)(int)(value.X - screenPosition.X), (float)(int)(value.Y - screenPosition.Y)), new Rectangle?(value16), new Color(250, 250, 250, drawPlayer.inventory[drawPlayer.selectedItem].alpha), drawPlayer.itemRotation, new Vector2((float)itemTexture[type4].Width * 0.5f - (float)itemTexture[type4].Width * 0.5f * (float)drawPlayer.direction, (float)itemTexture[type4].Height), drawPlayer.inventory[drawPlayer.selectedItem].scale, dir2, 0);
							playerDrawData.Add(drawData);
						}
						// Flame overlays are drawn seven times at the positions in itemFlamePos.
						// Any exception while loading or drawing them is caught and ignored, so
						// the rest of the player still draws. Item 3045 takes its flame color from
						// the DiscoR, DiscoG and DiscoB values.
						if (drawPlayer.inventory[drawPlayer.selectedItem].flame && shadow == 0f)
						{
							try
							{
								LoadItemFlames(type4);
								if (itemFlameTexture[type4] != null)
								{
									for (int n = 0; n < 7; n++)
									{
										Color flameColor2 = new Color(100, 100, 100, 0);
										if (type4 == 3045)
										{
											flameColor2 = new Color(DiscoR, DiscoG, DiscoB, 0);
										}
										float flameX = drawPlayer.itemFlamePos[n].X;
										float flameY = drawPlayer.itemFlamePos[n].Y;
										drawData = new Terraria.DataStructures.DrawData(itemFlameTexture[type4], new Vector2((float)(int)(value.X - screenPosition.X) + flameX, (float)(int)(value.Y - screenPosition.Y) + flameY), new Rectangle?(value16), flameColor2, drawPlayer.itemRotation, new Vector2((float)itemTexture[type4].Width * 0.5f - (float)itemTexture[type4].Width * 0.5f * (float)drawPlayer.direction, (float)itemTexture[type4].Height), drawPlayer.inventory[drawPlayer.selectedItem].scale, dir2, 0);
										playerDrawData.Add(drawData);
									}
								}
							}
							catch
							{
							}
						}
					}
				}
			}
			// The armor arm layer comes after the held item, so the arm covers the item's grip. It
			// uses the same num18 trim and shift as the body armor. drawingPlayerHead bodies first
			// add the skin layers 7 (when wingsDrawBack is set) and 9 under it.
			if (!(drawPlayer.RaceID == 6) && drawPlayer.body > 0 && drawPlayer.body < 181)
			{
				Rectangle armRect = drawPlayer.bodyFrame;
				int armOffset = num18;
				armRect.X += armOffset;
				armRect.Width -= armOffset;
				if (drawPlayer.direction == -1)
				{
					armOffset = 0;
				}
				if (!drawPlayer.invis || (drawPlayer.body != 21 && drawPlayer.body != 207))
				{
					if (drawingPlayerHead && !drawPlayer.invis)
					{
						if (wingsDrawBack)
						{
							drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 7, playerTextures[skinVariant, 7]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlpha5, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
							playerDrawData.Add(drawData);
						}
						drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 9, playerTextures[skinVariant, 9]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlpha5, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
						playerDrawData.Add(drawData);
					}
					drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, 391 + drawPlayer.body, armorArmTexture[(int)drawPlayer.body]), new Vector2((float)((int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)) + armOffset), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(armRect), immuneAlphaPure6, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
					drawData.shader = num9;
					playerDrawData.Add(drawData);
					if (num31 != -1)
					{
						drawData = new Terraria.DataStructures.DrawData(glowMaskTexture[num31], new Vector2((float)((int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)) + armOffset), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(armRect), color3, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
						drawData.shader = num9;
						playerDrawData.Add(drawData);
					}
				}
			}
			else if (drawPlayer.RaceID == 6)
			{
				drawData = new Terraria.DataStructures.DrawData(Procs.BunnySprites[0].GetTexture, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlpha5, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
				playerDrawData.Add(drawData);
			}
			else if (!(drawPlayer.invis))
			{
				drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 7, playerTextures[skinVariant, 7]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlpha5, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
				playerDrawData.Add(drawData);
				drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 8, playerTextures[skinVariant, 8]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure2, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
				playerDrawData.Add(drawData);
				drawData = new Terraria.DataStructures.DrawData(Skins.TrySwappingTextures(drawPlayer.CharacterSkin, skinVariant * 15 + 13, playerTextures[skinVariant, 13]), new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
				playerDrawData.Add(drawData);
			}
			if (drawPlayer.handon > 0 && drawPlayer.handon < 20)
			{
				drawData = new Terraria.DataStructures.DrawData(accHandsOnTexture[(int)drawPlayer.handon], new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure6, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
				drawData.shader = num11;
				playerDrawData.Add(drawData);
			}
			// Claw items draw a second copy after the arms and hand accessory, under the same
			// conditions as the held item; item 75 shows only the first eighth of its texture.
			if (drawPlayer.inventory[drawPlayer.selectedItem].type > -1 && drawPlayer.inventory[drawPlayer.selectedItem].type < ItemID.Count && Item.claw[drawPlayer.inventory[drawPlayer.selectedItem].type] && shadow == 0f && !drawPlayer.frozen && (drawPlayer.itemAnimation > 0 || (drawPlayer.inventory[drawPlayer.selectedItem].holdStyle > 0 && !drawPlayer.pulley)) && drawPlayer.inventory[drawPlayer.selectedItem].type > 0 && !drawPlayer.dead && !drawPlayer.inventory[drawPlayer.selectedItem].noUseGraphic && (!drawPlayer.wet || !drawPlayer.inventory[drawPlayer.selectedItem].noWet))
			{
				Rectangle sourceRectangle = new Rectangle(0, 0, itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Width, itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Height);
				if (drawPlayer.inventory[drawPlayer.selectedItem].type == 75)
				{
					sourceRectangle.Height /= 8;
				}
				if (drawPlayer.gravDir == -1f)
				{
					drawData = new Terraria.DataStructures.DrawData(itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type], new Vector2((float)(int)(value.X - screenPosition.X), (float)(int)(value.Y - screenPosition.Y)), new Rectangle?(sourceRectangle), drawPlayer.inventory[drawPlayer.selectedItem].GetAlpha(color9), drawPlayer.itemRotation, new Vector2((float)itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Width * 0.5f - (float)itemTexture[drawPlayer.inventory[drawPlayer.selectedItem].type].Width * 0.5f * (float)drawPlayer.direction, 0f), drawPlayer.inventory[drawPlayer.selectedItem].scale, dir2, 0);
					playerDrawData.Add(drawData);
				}
				else
				{
					int type5 = drawPlayer.inventory[drawPlayer.selectedItem].type;
					drawData = new Terraria.DataStructures.DrawData(itemTexture[type5], new Vector2((float)(int)(value.X - screenPosition.X), (float)(int)(value.Y - screenPosition.Y)), new Rectangle?(sourceRectangle), drawPlayer.inventory[drawPlayer.selectedItem].GetAlpha(color9), drawPlayer.itemRotation, new Vector2((float)itemTexture[type5].Width * 0.5f - (float)itemTexture[type5].Width * 0.5f * (float)drawPlayer.direction, (float)itemTexture[type5].Height), drawPlayer.inventory[drawPlayer.selectedItem].scale, dir2, 0);
					playerDrawData.Add(drawData);
				}
			}
			// For the three projectile types checked at the start, the draw slot is recorded here,
			// after the arms and claws, so those projectiles are drawn over them.
			if (drawPlayer.heldProj >= 0 && shadow == 0f && flag3)
			{
				num = playerDrawData.Count;
			}
			// The front accessory is skipped when a backpack is drawn or a mount is active, the
			// same rule as the back accessory.
			if (!drawingBackpack && drawPlayer.front > 0 && drawPlayer.front < 5 && !drawPlayer.mount.Active)
			{
				drawData = new Terraria.DataStructures.DrawData(accFrontTexture[(int)drawPlayer.front], new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(drawPlayer.bodyFrame), immuneAlphaPure6, drawPlayer.bodyRotation, vector2, 1f, dir, 0);
				drawData.shader = num14;
				playerDrawData.Add(drawData);
			}
			// Frozen ice covers the body at 55% of the body armor color in every channel. A
			// grounded web is drawn instead when not frozen, lowered by half the player height.
			if (drawPlayer.frozen && shadow == 0f)
			{
				Color alpha = immuneAlphaPure6;
				alpha.R = (byte)((double)alpha.R * 0.55);
				alpha.G = (byte)((double)alpha.G * 0.55);
				alpha.B = (byte)((double)alpha.B * 0.55);
				alpha.A = (byte)((double)alpha.A * 0.55);
				drawData = new Terraria.DataStructures.DrawData(frozenTexture, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(new Rectangle(0, 0, frozenTexture.Width, frozenTexture.Height)), alpha, drawPlayer.bodyRotation, new Vector2((float)(frozenTexture.Width / 2), (float)(frozenTexture.Height / 2)), 1f, dir, 0);
				playerDrawData.Add(drawData);
			}
			else if (drawPlayer.webbed && shadow == 0f && drawPlayer.velocity.Y == 0f)
			{
				Color alpha2 = immuneAlphaPure6 * 0.75f;
				Texture2D webTexture = extraTexture[31];
				int height = drawPlayer.height / 2;
				drawData = new Terraria.DataStructures.DrawData(webTexture, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f + (float)height)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), default(Rectangle?), alpha2, drawPlayer.bodyRotation, webTexture.Size() / 2f, 1f, dir, 0);
				playerDrawData.Add(drawData);
			}
			// This is the in-front half of the lightning: it draws only frames 2 to 4 of the same
			// two-frame pick used behind the body.
			if (drawPlayer.electrified && shadow == 0f)
			{
				Texture2D tex4 = glowMaskTexture[25];
				int num75 = drawPlayer.miscCounter / 5;
				for (int l = 0; l < 2; l++)
				{
					num75 %= 7;
					if (num75 > 1 && num75 < 5)
					{
						drawData = new Terraria.DataStructures.DrawData(tex4, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(new Rectangle(0, num75 * tex4.Height / 7, tex4.Width, tex4.Height / 7)), electrifiedColor, drawPlayer.bodyRotation, new Vector2((float)(tex4.Width / 2), (float)(tex4.Height / 14)), 1f, dir, 0);
						playerDrawData.Add(drawData);
					}
					num75 += 3;
				}
			}
			// The ice barrier texture holds 12 rows, and iceBarrierFrame picks the row. The layer
			// is drawn in pure white with no rotation.
			if (drawPlayer.iceBarrier && shadow == 0f)
			{
				int iceFrameHeight = iceBarrierTexture.Height / 12;
				Color iceColor = Color.White;
				drawData = new Terraria.DataStructures.DrawData(iceBarrierTexture, new Vector2((float)(int)(Position.X - screenPosition.X - (float)(drawPlayer.bodyFrame.Width / 2) + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - (float)drawPlayer.bodyFrame.Height + 4f)) + drawPlayer.bodyPosition + new Vector2((float)(drawPlayer.bodyFrame.Width / 2), (float)(drawPlayer.bodyFrame.Height / 2)), new Rectangle?(new Rectangle(0, iceFrameHeight * drawPlayer.iceBarrierFrame, iceBarrierTexture.Width, iceFrameHeight)), iceColor, 0f, new Vector2((float)(frozenTexture.Width / 2), (float)(frozenTexture.Height / 2)), 1f, dir, 0);
				playerDrawData.Add(drawData);
			}
			// The gem floats 80 pixels above the feet. Its alpha is half of mouseTextColor and its
			// scale is mouseTextColor / 1000 + 0.8, so both pulse with that value.
			if (drawPlayer.gem >= 0 && shadow == 0f)
			{
				drawData = new Terraria.DataStructures.DrawData(gemTexture[drawPlayer.gem], new Vector2((float)(int)(Position.X - screenPosition.X + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)drawPlayer.height - 80f)), new Rectangle?(new Rectangle(0, 0, gemTexture[drawPlayer.gem].Width, gemTexture[drawPlayer.gem].Height)), new Color(250, 250, 250, mouseTextColor / 2), 0f, new Vector2((float)(gemTexture[drawPlayer.gem].Width / 2), (float)(gemTexture[drawPlayer.gem].Height / 2)), (float)mouseTextColor / 1000f + 0.8f, SpriteEffects.None, 0);
				playerDrawData.Add(drawData);
			}
			// Each beetle orb gets five trail copies, stepped back by its velocity and faded in
			// each channel to 0.5, 0.4, 0.3, 0.2 and 0.1, then a full-color copy. The texture
			// holds three rows, with one pixel trimmed at the top and bottom of each row.
			if ((drawPlayer.beetleOffense || drawPlayer.beetleDefense) && shadow == 0f)
			{
				for (int beetleIndex = 0; beetleIndex < drawPlayer.beetleOrbs; beetleIndex++)
				{
					for (int trailIndex = 0; trailIndex < 5; trailIndex++)
					{
						Color beetleColor = immuneAlphaPure6;
						float trailFade = (float)trailIndex * 0.1f;
						trailFade = 0.5f - trailFade;
						beetleColor.R = (byte)((float)beetleColor.R * trailFade);
						beetleColor.G = (byte)((float)beetleColor.G * trailFade);
						beetleColor.B = (byte)((float)beetleColor.B * trailFade);
						beetleColor.A = (byte)((float)beetleColor.A * trailFade);
						Vector2 trailOffset = -drawPlayer.beetleVel[beetleIndex] * (float)trailIndex;
						drawData = new Terraria.DataStructures.DrawData(beetleTexture, new Vector2((float)(int)(Position.X - screenPosition.X + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)(drawPlayer.height / 2))) + drawPlayer.beetlePos[beetleIndex] + trailOffset, new Rectangle?(new Rectangle(0, beetleTexture.Height / 3 * drawPlayer.beetleFrame + 1, beetleTexture.Width, beetleTexture.Height / 3 - 2)), beetleColor, 0f, new Vector2((float)(beetleTexture.Width / 2), (float)(beetleTexture.Height / 6)), 1f, dir, 0);
						playerDrawData.Add(drawData);
					}
					drawData = new Terraria.DataStructures.DrawData(beetleTexture, new Vector2((float)(int)(Position.X - screenPosition.X + (float)(drawPlayer.width / 2)), (float)(int)(Position.Y - screenPosition.Y + (float)(drawPlayer.height / 2))) + drawPlayer.beetlePos[beetleIndex], new Rectangle?(new Rectangle(0, beetleTexture.Height / 3 * drawPlayer.beetleFrame + 1, beetleTexture.Width, beetleTexture.Height / 3 - 2)), immuneAlphaPure6, 0f, new Vector2((float)(beetleTexture.Width / 2), (float)(beetleTexture.Height / 6)), 1f, dir, 0);
					playerDrawData.Add(drawData);
				}
			}
			// Draw layers are rotated about Position minus screenPosition plus rotationOrigin in
			// screen space, while dust and gore are rotated about drawPlayer.position plus
			// rotationOrigin in world space. Only the recorded dust and gore are moved, and layers
			// flagged ignorePlayerRotation keep their position and angle.
			if (rotation != 0f)
			{
				Vector2 screenCenter = Position - screenPosition + rotationOrigin;
				Vector2 worldCenter = drawPlayer.position + rotationOrigin;
				Matrix rotationMatrix = Matrix.CreateRotationZ(rotation);
				for (int dustIndex = 0; dustIndex < playerDrawDust.Count; dustIndex++)
				{
					Vector2 dustOffset = Main.dust[playerDrawDust[dustIndex]].position - worldCenter;
					dustOffset = Vector2.Transform(dustOffset, rotationMatrix);
					Main.dust[playerDrawDust[dustIndex]].position = dustOffset + worldCenter;
				}
				for (int goreIndex = 0; goreIndex < playerDrawGore.Count; goreIndex++)
				{
					Vector2 goreOffset = Main.gore[playerDrawGore[goreIndex]].position - worldCenter;
					goreOffset = Vector2.Transform(goreOffset, rotationMatrix);
					Main.gore[playerDrawGore[goreIndex]].position = goreOffset + worldCenter;
				}
				for (int dataIndex = 0; dataIndex < playerDrawData.Count; dataIndex++)
				{
					drawData = playerDrawData[dataIndex];
					if (!drawData.ignorePlayerRotation)
					{
						Vector2 dataOffset = drawData.position - screenCenter;
						dataOffset = Vector2.Transform(dataOffset, rotationMatrix);
						drawData.position = dataOffset + screenCenter;
						drawData.rotation += rotation;
						playerDrawData[dataIndex] = drawData;
					}
				}
			}
			// Shield sprite: draws the first active shield item in inventory slots 0 to 9 and
			// stops. Players shorter than 42 pixels get a scale of 42 / (42 - height/2), so 20
			// gives 1.3125. Items with a shieldSlot other than -1 or 127 use the texture from
			// Procs.ShieldSprites beside the body; the rest draw half of the item texture. This
			// layer is added after the rotation step, so it is never rotated.
			if (drawPlayer.controlShield && drawPlayer.ShieldPos != -1)
			{
				SpriteEffects shieldEffects = dir2;
				for (int slot = 0; slot < 10; slot++)
				{
					if (drawPlayer.inventory[slot].active && drawPlayer.inventory[slot].Shield)
					{
						float shieldOffsetY = 0f;
						if (drawPlayer.height < 42)
						{
							shieldOffsetY = (float)(drawPlayer.height / 2 * -1);
						}
						float shieldScale = 42f / (shieldOffsetY + 42f);
						if (drawPlayer.inventory[slot].shieldSlot != -1 && drawPlayer.inventory[slot].shieldSlot != 127)
						{
							shieldOffsetY = 0f;
							if (drawPlayer.mount.Active)
							{
								shieldOffsetY -= (float)drawPlayer.mount.HeightBoost;
							}
							int shieldSlot = drawPlayer.inventory[slot].shieldSlot;
							drawData = new Terraria.DataStructures.DrawData(Procs.ShieldSprites[shieldSlot].GetTexture, new Vector2(drawPlayer.position.X + (float)(drawPlayer.width / 2) + (float)drawPlayer.width * (0.55f * (float)drawPlayer.direction), drawPlayer.position.Y + shieldOffsetY + (float)(drawPlayer.height - Procs.ShieldSprites[shieldSlot].GetTexture.Height / 2)) - screenPosition, default(Rectangle?), drawPlayer.inventory[slot].GetAlpha(immuneAlpha2), 0f, new Vector2((float)Procs.ShieldSprites[shieldSlot].GetTexture.Width * 0.5f, (float)Procs.ShieldSprites[shieldSlot].GetTexture.Height * 0.5f), drawPlayer.inventory[slot].scale * shieldScale, shieldEffects, 0);
							playerDrawData.Add(drawData);
						}
						else
						{
							drawData = new Terraria.DataStructures.DrawData(itemTexture[drawPlayer.inventory[slot].type], new Vector2(drawPlayer.position.X + (float)(drawPlayer.width / 2), drawPlayer.position.Y + shieldOffsetY - (float)drawPlayer.inventory[slot].height * 0.5f) - screenPosition, new Rectangle?(new Rectangle(0, 0, drawPlayer.inventory[slot].width / 2 + 1, drawPlayer.inventory[slot].height)), drawPlayer.inventory[slot].GetAlpha(immuneAlpha2), 0f, new Vector2((float)(drawPlayer.inventory[slot].width / 4 - 8 * drawPlayer.direction), (float)((double)(drawPlayer.height / 2) - (double)drawPlayer.inventory[slot].height / 1.25)), drawPlayer.inventory[slot].scale * shieldScale, shieldEffects, 0);
							playerDrawData.Add(drawData);
						}
						break;
					}
				}
			}
			// The loop runs to Count inclusive so a projectile slot equal to Count still draws
			// after the last layer. The pixel shader is re-applied before the projectile unless
			// the last layer already used shader 0. A failing projectile draw deactivates the
			// projectile instead of ending the frame.
			int lastShader = -1;
			for (int num87 = 0; num87 <= playerDrawData.Count; num87++)
			{
				if (num == num87)
				{
					if (lastShader != 0)
					{
						pixelShader.CurrentTechnique.Passes[0].Apply();
						lastShader = 0;
					}
					projectile[drawPlayer.heldProj].gfxOffY = drawPlayer.gfxOffY;
					try
					{
						DrawProj(drawPlayer.heldProj);
					}
					catch
					{
						projectile[drawPlayer.heldProj].active = false;
					}
				}
				if (num87 != playerDrawData.Count)
				{
					drawData = playerDrawData[num87];
					if (drawData.sourceRect == null)
					{
						// Layers without a source rectangle get the whole texture as a single
						// frame.
						drawData.sourceRect = new Rectangle?(drawData.texture.Frame(1, 1, 0, 0));
					}
					// A shader of zero or more is an armor dye with the hair shader cleared. A
					// negative one is a negated hair dye: with head 0 it applies the head dye num8
					// as an armor shader instead, and otherwise the hair shader is applied with
					// the armor shader cleared.
					if (drawData.shader >= 0)
					{
						Terraria.Graphics.Shaders.GameShaders.Hair.Apply(0, drawPlayer, new Terraria.DataStructures.DrawData?(drawData));
						Terraria.Graphics.Shaders.GameShaders.Armor.Apply(drawData.shader, drawPlayer, new Terraria.DataStructures.DrawData?(drawData));
					}
					else if (drawPlayer.head == 0)
					{
						Terraria.Graphics.Shaders.GameShaders.Hair.Apply(0, drawPlayer, new Terraria.DataStructures.DrawData?(drawData));
						Terraria.Graphics.Shaders.GameShaders.Armor.Apply(num8, drawPlayer, new Terraria.DataStructures.DrawData?(drawData));
					}
					else
					{
						Terraria.Graphics.Shaders.GameShaders.Armor.Apply(0, drawPlayer, new Terraria.DataStructures.DrawData?(drawData));
						Terraria.Graphics.Shaders.GameShaders.Hair.Apply((short)(-(short)drawData.shader), drawPlayer, new Terraria.DataStructures.DrawData?(drawData));
					}
					lastShader = drawData.shader;
					drawData.Draw(spriteBatch);
				}
			}
			// After the layers, the per-player effect is drawn at the center, the pixel shader is
			// restored, and the buff icons and cast bar are drawn above the player's top.
			Procs.PlayerEffect[drawPlayer.whoAmI].Draw(drawPlayer.Center);
			pixelShader.CurrentTechnique.Passes[0].Apply();
			Procs.DrawPlayerBuffIcons(drawPlayer.whoAmI);
			Procs.DrawCastBar(new Vector2(drawPlayer.Center.X, drawPlayer.position.Y), drawPlayer.GetStatusMode);

			// On mount type 11, this player's active projectiles of type 591 are drawn after the
			// player, scanning all 1000 projectile slots.
			if (drawPlayer.mount.Active && drawPlayer.mount.Type == 11)
			{
				for (int i = 0; i < 1000; i++)
				{
					if (projectile[i].active && projectile[i].owner == drawPlayer.whoAmI && projectile[i].type == 591)
					{
						instance.DrawProj(i);
					}
				}
			}
		}
	}
}
