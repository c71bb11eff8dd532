/*
 * Runs the title and menu screens one frame at a time. Each call scrolls the sky, animates the
 * logo, and builds the rows of whichever screen the shared menuMode field names. It acts on the
 * row clicked during the previous call, then draws the rows, hit-tests the mouse against them and
 * stores the new click for the next call. A branch leaves its screen by assigning menuMode; the
 * new screen's rows first appear on the following call, and some screens hand drawing to MenuUI
 * through mode 888. The method ends a sprite batch it never begins, so the caller must begin one
 * first.
 */
using System;
using System.Diagnostics;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Terraria.GameContent;
using Terraria.Graphics.Capture;
using Terraria.UI;

namespace Terraria
{
	public partial class Main : Game
	{
		/// <summary>
		/// Escapes a value for placement between double quotes on a process command line. A run of
		/// backslashes is copied unchanged unless a double quote follows it; then the run is
		/// doubled and one more backslash escapes the quote. A trailing run is doubled so the
		/// caller's closing quote still ends the argument. For example, a value of a, one
		/// backslash, a quote and b comes out as a, three backslashes, the quote and b. A null
		/// value yields an empty string, and the caller supplies the surrounding quotes itself.
		/// </summary>
		private static string EscapeServerArgument(string value)
		{
			if (value == null)
			{
				return "";
			}
			StringBuilder builder = new StringBuilder();
			// Counts backslashes that have been read but not yet written, because how many to emit
			// depends on the character that follows them.
			int backslashes = 0;
			foreach (char c in value)
			{
				if (c == '\\')
				{
					backslashes++;
					// Backslashes are held back instead of appended at once; the next
					// non-backslash character decides how the run is written.
					continue;
				}
				// Before a quote the pending run is written twice plus one escaping backslash, so
				// two pending become five. Before any other character the run is written
				// unchanged, so a path such as C:\dir\file keeps its single backslashes.
				builder.Append('\\', (c == '"') ? (backslashes * 2 + 1) : backslashes);
				builder.Append(c);
				// The run has been flushed, so counting starts over for the next group of
				// backslashes.
				backslashes = 0;
			}
			// A run left at the very end is doubled because the caller appends a closing quote
			// right after this value. Two trailing backslashes become four, which a quote-aware
			// parser reads back as two.
			builder.Append('\\', backslashes * 2);
			return builder.ToString();
		}

		/// <summary>
		/// Called once per frame while the menu is shown. selectedMenu, selectedMenu2 and focusMenu
		/// are read by the screen branches first and only reset and recomputed at the hit-test
		/// stage further down. As a result, every click or hover is acted on one call after it
		/// happens.
		/// </summary>
		protected void DrawMenu(GameTime gameTime)
		{
			// The engine-load event is raised at most once: IsEngineLoaded is set before the
			// handlers run, so later calls skip it even if a handler throws.
			bool flag = !IsEngineLoaded;
			if (flag)
			{
				IsEngineLoaded = true;
				bool flag2 = OnEngineLoad != null;
				if (flag2)
				{
					OnEngineLoad();
				}
			}
			// Slime rain is stopped for any menuMode of 1 or less, which covers the title screen,
			// the character list and the negative modes such as -1 and -7.
			bool flag3 = menuMode <= 1 && slimeRain;
			if (flag3)
			{
				StopSlimeRain(true);
			}
			render = false;
			Star.UpdateStars();
			Cloud.UpdateClouds();
			// The tile counters holyTiles through jungleTiles are zeroed on every menu frame, as
			// is render.
			holyTiles = 0;
			evilTiles = 0;
			shroomTiles = 0;
			bloodTiles = 0;
			bloodTiles = 0;
			jungleTiles = 0;
			chatMode = false;
			// Each chat line slot up to numChatLines is replaced with a new ChatLine object on
			// every frame, and chat mode is switched off before that.
			for (int i = 0; i < numChatLines; i++)
			{
				chatLine[i] = new Terraria.UI.Chat.ChatLine();
			}
			DrawFPS();
			// The previous camera position is saved before the sky is moved for this frame.
			screenLastPosition = screenPosition;
			// The camera's bottom edge is parked at the surface height. worldSurface is in tiles
			// and each tile is 16 pixels, so worldSurface 300 on a 720-pixel-high screen gives Y =
			// 4800 - 720 = 4080.
			screenPosition.Y = (float)((double)worldSurface * 16.0 - (double)screenHeight);
			bool flag4 = grabSky;
			if (flag4)
			{
				// With grabSky set, the sky scrolls at 2% of the mouse's horizontal distance from
				// the screen centre. A mouse 200 px right of centre moves it 4 px per frame, and a
				// mouse at the centre stops it.
				screenPosition.X += (float)(mouseX - screenWidth / 2) * 0.02f;
			}
			else
			{
				// Without grabSky the sky drifts right at a fixed 2 px per frame.
				screenPosition.X += 2f;
			}
			// X is wrapped back to 0 once it passes roughly 2.147 billion in either direction;
			// both signs are checked.
			bool flag5 = screenPosition.X > 2.1474836E+09f;
			if (flag5)
			{
				screenPosition.X = 0f;
			}
			bool flag6 = screenPosition.X < -2.1474836E+09f;
			if (flag6)
			{
				screenPosition.X = 0f;
			}
			background = 0;
			// This is the base grey for menu text, two thirds of the way to white and one third
			// toward the red channel of tileColor. Red 0 gives 85, red 120 gives 165 and red 255
			// gives 255. The same color is reused later for rows, labels and the footer texts.
			byte b = (byte)((255 + tileColor.R * 2) / 3);
			Color color = new Color((int)b, (int)b, (int)b, 255);
			// The logo rocks like a spring. Rotation moves by speed × 0.00003 radians per frame,
			// and the direction flips once the rotation passes ±0.1. The speed then steps by 1 per
			// frame toward ±20, so the logo swings past the limit before turning back. At speed 20
			// it turns 0.0006 rad per frame and needs 40 frames to reverse fully.
			logoRotation += logoRotationSpeed * 3E-05f;
			bool flag7 = (double)logoRotation > 0.1;
			if (flag7)
			{
				logoRotationDirection = -1f;
			}
			else
			{
				bool flag8 = (double)logoRotation < -0.1;
				if (flag8)
				{
					logoRotationDirection = 1f;
				}
			}
			bool flag9 = logoRotationSpeed < 20f && logoRotationDirection == 1f;
			if (flag9)
			{
				logoRotationSpeed += 1f;
			}
			else
			{
				bool flag10 = logoRotationSpeed > -20f && logoRotationDirection == -1f;
				if (flag10)
				{
					logoRotationSpeed -= 1f;
				}
			}
			// Scale uses the same scheme with a step of 0.00001 per unit of speed and a speed cap
			// of ±50. It turns around above 1.1 and below 0.9, and at speed 50 the scale changes
			// by 0.0005 per frame.
			logoScale += logoScaleSpeed * 1E-05f;
			bool flag11 = logoScale > 1.1f;
			if (flag11)
			{
				logoScaleDirection = -1f;
			}
			else
			{
				bool flag12 = logoScale < 0.9f;
				if (flag12)
				{
					logoScaleDirection = 1f;
				}
			}
			bool flag13 = logoScaleSpeed < 50f && logoScaleDirection == 1f;
			if (flag13)
			{
				logoScaleSpeed += 1f;
			}
			else
			{
				bool flag14 = logoScaleSpeed > -50f && logoScaleDirection == -1f;
				if (flag14)
				{
					logoScaleSpeed -= 1f;
				}
			}
			// Both logo tints are the base color with every channel, alpha included, multiplied by
			// LogoA/255 or LogoB/255. For example, base 165 with LogoA 128 gives channels of about
			// 82 and an alpha of 128.
			Color color2 = new Color((int)((byte)((float)color.R * (LogoA / 255f))), (int)((byte)((float)color.G * (LogoA / 255f))), (int)((byte)((float)color.B * (LogoA / 255f))), (int)((byte)((float)color.A * (LogoA / 255f))));
			Color color3 = new Color((int)((byte)((float)color.R * (LogoB / 255f))), (int)((byte)((float)color.G * (LogoB / 255f))), (int)((byte)((float)color.B * (LogoB / 255f))), (int)((byte)((float)color.A * (LogoB / 255f))));
			// The two logo textures are drawn at the same spot, 100 px down and centred
			// horizontally, with the same rotation and scale about their centre. Both use
			// logoTexture's size for the source rectangle and the origin.
			spriteBatch.Draw(logoTexture, new Vector2((float)(screenWidth / 2), 100f), new Rectangle?(new Rectangle(0, 0, logoTexture.Width, logoTexture.Height)), color2, logoRotation, new Vector2((float)(logoTexture.Width / 2), (float)(logoTexture.Height / 2)), logoScale, SpriteEffects.None, 0f);
			spriteBatch.Draw(logo2Texture, new Vector2((float)(screenWidth / 2), 100f), new Rectangle?(new Rectangle(0, 0, logoTexture.Width, logoTexture.Height)), color3, logoRotation, new Vector2((float)(logoTexture.Width / 2), (float)(logoTexture.Height / 2)), logoScale, SpriteEffects.None, 0f);
			// During the day LogoA rises by 2 per frame and LogoB falls by 1; at night the roles
			// swap. Each is clamped to 0..255, so the logos cross-fade: a full rise from 0 takes
			// 128 frames and a full fall from 255 takes 255 frames.
			bool flag15 = dayTime;
			if (flag15)
			{
				LogoA += 2;
				bool flag16 = LogoA > 255;
				if (flag16)
				{
					LogoA = 255;
				}
				LogoB--;
				bool flag17 = LogoB < 0;
				if (flag17)
				{
					LogoB = 0;
				}
			}
			else
			{
				LogoB += 2;
				bool flag18 = LogoB > 255;
				if (flag18)
				{
					LogoB = 255;
				}
				LogoA--;
				bool flag19 = LogoA < 0;
				if (flag19)
				{
					LogoA = 0;
					// LogoT is set once LogoA bottoms out at night; nothing in this method clears
					// it again.
					LogoT = true;
				}
			}
			// These are layout defaults that each screen branch may override. num is the y of row
			// 0, num2 the centre x, num3 the spacing between rows, and num4 the number of rows
			// drawn and hit-tested. With the defaults, row 2 starts at 250 + 2 × 80 = 410 before
			// its own menuOffY. A branch that sets nothing leaves num4 at 0, so no rows are shown.
			int num = 250;
			int num2 = screenWidth / 2;
			int num3 = 80;
			int num4 = 0;
			// num5 holds the mode on entry, so that a change made by any branch below can be
			// detected after the chain.
			int num5 = menuMode;
			// num6 and num7 are the screen position of the player preview, and num8 is the top y
			// of the colour picker or slider widgets. control, control2 and control3 switch on the
			// colour picker, the volume sliders and the parallax slider in the row loop. Two
			// screens reuse num6 and num7 as row counters.
			int num6 = 0;
			int num7 = 0;
			bool control = false;
			bool control2 = false;
			bool control3 = false;
			int num8 = 0;
			// The per-row arrays are rebuilt on every frame. menuClip marks a row as a label that
			// cannot take focus and is drawn fully opaque. menuHimes makes a row unfocusable
			// without changing its look. menuOffX and menuOffY nudge a row, menuState picks its
			// colour, menuItemScale2 is a fixed size factor on top of the hover animation, and
			// menuWide2 draws a row left-aligned instead of centred.
			bool[] menuClip = new bool[maxMenuItems];
			bool[] menuHimes = new bool[maxMenuItems];
			bool[] menuHime2 = new bool[maxMenuItems];
			int[] menuOffY = new int[maxMenuItems];
			int[] menuOffX = new int[maxMenuItems];
			byte[] menuState = new byte[maxMenuItems];
			float[] menuItemScale2 = new float[maxMenuItems];
			bool[] menuWide2 = new bool[maxMenuItems];
			// When set by a screen branch, flag20 requests the player preview that is drawn after
			// the rows.
			bool flag20 = false;
			for (int j = 0; j < maxMenuItems; j++)
			{
				menuClip[j] = false;
				menuHimes[j] = false;
				menuOffY[j] = 0;
				menuOffX[j] = 0;
				menuItemScale2[j] = 1f;
			}
			// Rows that no branch fills stay null, and the row loop skips null rows entirely.
			string[] menuString = new string[maxMenuItems];
			// -1 is turned into the title screen here. Because num5 already holds -1, this switch
			// also counts as a mode change for this frame.
			bool flag21 = menuMode == -1;
			if (flag21)
			{
				menuMode = 0;
			}
			// This is the language picker shown at mode 1212. Row 0 is a header written in the
			// language of the row hovered last frame, and rows 1 to 5 are the languages. Picking
			// one stores its row number as Lang.lang, applies it, saves the settings and returns
			// to the title screen.
			bool flag22 = menuMode == 1212;
			if (flag22)
			{
				bool flag23 = focusMenu == 2;
				if (flag23)
				{
					menuString[0] = "Wählen Sie die Sprache";
				}
				else
				{
					bool flag24 = focusMenu == 3;
					if (flag24)
					{
						menuString[0] = "Selezionare la lingua";
					}
					else
					{
						bool flag25 = focusMenu == 4;
						if (flag25)
						{
							menuString[0] = "Sélectionnez la langue";
						}
						else
						{
							bool flag26 = focusMenu == 5;
							if (flag26)
							{
								menuString[0] = "Seleccione el idioma";
							}
							else
							{
								menuString[0] = "Select language";
							}
						}
					}
				}
				// Tighter spacing (58) and a higher start (200) fit the six rows. Each language
				// row gets 25 extra pixels to separate it from the header.
				num3 = 58;
				num = 200;
				menuOffY[1] = 25;
				menuOffY[2] = 25;
				menuOffY[3] = 25;
				menuOffY[4] = 25;
				menuOffY[5] = 25;
				menuClip[0] = true;
				menuString[1] = "English";
				menuString[2] = "Deutsch";
				menuString[3] = "Italiano";
				menuString[4] = "Française";
				menuString[5] = "Español";
				num4 = 6;
				// The header row 0 is clipped and cannot be clicked, so any selection of 1 or more
				// is a language row and its number is the language value.
				bool flag27 = selectedMenu >= 1;
				if (flag27)
				{
					Lang.lang = selectedMenu;
					// setLang runs before SaveSettings, so the saved settings already hold the new
					// Lang.lang.
					Lang.setLang(false);
					menuMode = 0;
					PlaySound(10, -1, -1, 1, 1f, 0f);
					SaveSettings();
				}
			}
			else
			{
				// The same picker is reached from the settings list at mode 1213, with a Back row
				// 6 that leads to mode 11. Choosing a language here applies and saves it but
				// leaves menuMode unchanged.
				bool flag28 = menuMode == 1213;
				if (flag28)
				{
					bool flag29 = focusMenu == 1;
					if (flag29)
					{
						menuString[0] = "Select language";
					}
					else
					{
						bool flag30 = focusMenu == 2;
						if (flag30)
						{
							menuString[0] = "Wählen Sie die Sprache";
						}
						else
						{
							bool flag31 = focusMenu == 3;
							if (flag31)
							{
								menuString[0] = "Selezionare la lingua";
							}
							else
							{
								bool flag32 = focusMenu == 4;
								if (flag32)
								{
									menuString[0] = "Sélectionnez la langue";
								}
								else
								{
									bool flag33 = focusMenu == 5;
									if (flag33)
									{
										menuString[0] = "Seleccione el idioma";
									}
									else
									{
										// With no language row hovered, the header uses the
										// current language's own text.
										menuString[0] = Lang.menu[102];
									}
								}
							}
						}
					}
					num3 = 48;
					num = 180;
					menuOffY[1] = 25;
					menuOffY[2] = 25;
					menuOffY[3] = 25;
					menuOffY[4] = 25;
					menuOffY[5] = 25;
					menuOffY[6] = 58;
					menuClip[0] = true;
					menuString[1] = "English";
					menuString[2] = "Deutsch";
					menuString[3] = "Italiano";
					menuString[4] = "Française";
					menuString[5] = "Español";
					menuString[6] = Lang.menu[5];
					num4 = 7;
					// Back is tested first because 6 would also pass the >= 1 test below and would
					// otherwise be stored as a language number.
					bool flag34 = selectedMenu == 6;
					if (flag34)
					{
						menuMode = 11;
						PlaySound(11, -1, -1, 1, 1f, 0f);
					}
					else
					{
						bool flag35 = selectedMenu >= 1;
						if (flag35)
						{
							Lang.lang = selectedMenu;
							Lang.setLang(false);
							PlaySound(12, -1, -1, 1, 1f, 0f);
							SaveSettings();
						}
					}
				}
				else
				{
					// When running as a server, the menu mirrors server state. Rows 0 to 7 show
					// the status text of the first eight clients, and an active client's row also
					// gets its spam count while showSpam is on.
					bool flag36 = netMode == 2;
					if (flag36)
					{
						bool flag37 = true;
						for (int k = 0; k < 8; k++)
						{
							// Any exception while reading a client's status or spam count leaves
							// that row as an empty string instead of breaking the frame.
							try
							{
								menuString[k] = Netplay.Clients[k].StatusText;
								bool flag39 = Netplay.Clients[k].IsActive && showSpam;
								if (flag39)
								{
									menuString[k] = menuString[k] + " (" + NetMessage.buffer[k].spamCount + ")";
								}
							}
							catch
							{
								menuString[k] = "";
							}
							// Client rows are clipped, so they never take focus or clicks.
							menuClip[k] = true;
							bool flag40 = menuString[k] != "" && menuString[k] != null;
							if (flag40)
							{
								flag37 = false;
							}
						}
						// When all eight client rows are empty or null, rows 0 and 1 are replaced
						// with Lang.menu[0] and a line joining Lang.menu[1], the listen port and a
						// full stop.
						bool flag41 = flag37;
						if (flag41)
						{
							menuString[0] = Lang.menu[0];
							menuString[1] = string.Concat(new object[]
							{
								Lang.menu[1],
								Netplay.ListenPort,
								"."
							});
						}
						// Eleven row slots are used: 0 to 7 are clients, 8 stays null and is
						// skipped, 9 is the clipped statusText, and 10 is a button 40 px lower
						// that sets Netplay.disconnect. Text on this screen is drawn at half size
						// by the row loop.
						num4 = 11;
						menuString[9] = statusText;
						menuClip[9] = true;
						num = 170;
						num3 = 30;
						menuOffY[10] = 40;
						menuString[10] = Lang.menu[2];
						bool flag42 = selectedMenu == 10;
						if (flag42)
						{
							Netplay.disconnect = true;
							PlaySound(11, -1, -1, 1, 1f, 0f);
						}
					}
					else
					{
						// This is the password prompt for a server being joined (mode 31). The
						// typed text goes straight into Netplay.ServerPassword, and a sound plays
						// whenever the text changes between frames.
						bool flag43 = menuMode == 31;
						if (flag43)
						{
							string serverPassword = Netplay.ServerPassword;
							Netplay.ServerPassword = GetInputText(Netplay.ServerPassword);
							bool flag44 = serverPassword != Netplay.ServerPassword;
							if (flag44)
							{
								PlaySound(12, -1, -1, 1, 1f, 0f);
							}
							menuString[0] = Lang.menu[3];
							// The caret blinks: the counter rises once per frame and every 20
							// frames flips textBlinkerState, so the caret shows for 20 frames and
							// hides for 20.
							textBlinkerCount++;
							bool flag45 = textBlinkerCount >= 20;
							if (flag45)
							{
								bool flag46 = textBlinkerState == 0;
								if (flag46)
								{
									textBlinkerState = 1;
								}
								else
								{
									textBlinkerState = 0;
								}
								textBlinkerCount = 0;
							}
							menuString[1] = Netplay.ServerPassword;
							bool hidePassword = HidePassword;
							if (hidePassword)
							{
								// With HidePassword on, the field shows one asterisk per character
								// instead of the text, so a three-letter password appears as three
								// asterisks.
								menuString[1] = "";
								for (int l = 0; l < Netplay.ServerPassword.Length; l++)
								{
									menuString[1] += "*";
								}
							}
							// A visible caret is appended as '|' with the row shifted 1 px;
							// otherwise a trailing space takes its place.
							bool flag47 = textBlinkerState == 1;
							if (flag47)
							{
								menuString[1] += "|";
								menuOffX[1] = 1;
							}
							else
							{
								menuString[1] += " ";
							}
							menuClip[0] = true;
							menuClip[1] = true;
							// The field row is pulled up 20 px and the Accept and Cancel rows
							// pushed down 20 px around it. The header and the field are clipped,
							// so only rows 2 and 3 can be clicked.
							menuOffY[1] = -20;
							menuOffY[2] = 20;
							menuString[2] = Lang.menu[4];
							menuString[3] = Lang.menu[5];
							num4 = 4;
							bool flag48 = selectedMenu == 3;
							if (flag48)
							{
								// Cancel leaves the connection: it sets the disconnect flag,
								// clears the stored password and returns to the title screen.
								PlaySound(11, -1, -1, 1, 1f, 0f);
								menuMode = 0;
								Netplay.disconnect = true;
								Netplay.ServerPassword = "";
							}
							else
							{
								// Unlike the name screens, this test does not check menuHimes, so
								// Enter sends even an empty password. The password goes out in
								// message 38, and mode 14 then shows the connection status.
								bool flag49 = selectedMenu == 2 || inputTextEnter;
								if (flag49)
								{
									NetMessage.SendData(38, -1, -1, Netplay.ServerPassword, 0, 0f, 0f, 0f, 0, 0, 0);
									menuMode = 14;
								}
							}
						}
						else
						{
							// While a client connection is in progress (netMode 1) or after a
							// password was sent (mode 14), the screen shows statusText and a
							// single cancel row at y 300.
							bool flag50 = netMode == 1 || menuMode == 14;
							if (flag50)
							{
								num4 = 2;
								menuString[0] = statusText;
								menuClip[0] = true;
								num = 300;
								menuString[1] = Lang.menu[6];
								bool flag51 = selectedMenu == 1;
								if (flag51)
								{
									Netplay.disconnect = true;
									// Cancelling flags a disconnect, closes the client socket,
									// returns to mode 0 with netMode 0 and then tries to stop
									// tServer.
									Netplay.Connection.Socket.Close();
									PlaySound(11, -1, -1, 1, 1f, 0f);
									menuMode = 0;
									netMode = 0;
									// Process.Kill throws when tServer has no running process, for
									// example when no local server was started, and that exception
									// is ignored.
									try
									{
										tServer.Kill();
									}
									catch
									{
									}
								}
							}
							else
							{
								// This is a join made through SocialAPI.Network (mode 882). It
								// uses the same status-and-cancel layout, but cancelling calls
								// CancelJoin on that layer instead of closing a socket.
								bool flag52 = menuMode == 882;
								if (flag52)
								{
									num4 = 2;
									menuClip[0] = true;
									num = 300;
									menuString[0] = statusText;
									menuString[1] = Lang.menu[6];
									bool flag53 = selectedMenu == 1;
									if (flag53)
									{
										PlaySound(11, -1, -1, 1, 1f, 0f);
										menuMode = 0;
										netMode = 0;
										bool flag54 = Terraria.Social.SocialAPI.Network != null;
										if (flag54)
										{
											Terraria.Social.SocialAPI.Network.CancelJoin();
										}
									}
								}
								else
								{
									// This is password entry for hosting a server (mode 30). It
									// works like the join prompt, but Cancel goes to the server
									// options screen (889) when SocialAPI.Network exists and to
									// mode 6 otherwise. Accept starts a local server process
									// instead of sending a message.
									bool flag55 = menuMode == 30;
									if (flag55)
									{
										string serverPassword2 = Netplay.ServerPassword;
										Netplay.ServerPassword = GetInputText(Netplay.ServerPassword);
										bool flag56 = serverPassword2 != Netplay.ServerPassword;
										if (flag56)
										{
											PlaySound(12, -1, -1, 1, 1f, 0f);
										}
										menuString[0] = Lang.menu[7];
										textBlinkerCount++;
										bool flag57 = textBlinkerCount >= 20;
										if (flag57)
										{
											bool flag58 = textBlinkerState == 0;
											if (flag58)
											{
												textBlinkerState = 1;
											}
											else
											{
												textBlinkerState = 0;
											}
											textBlinkerCount = 0;
										}
										menuString[1] = Netplay.ServerPassword;
										bool hidePassword = HidePassword;
										if (hidePassword)
										{
											menuString[1] = "";
											for (int m = 0; m < Netplay.ServerPassword.Length; m++)
											{
												menuString[1] += "*";
											}
										}
										bool flag59 = textBlinkerState == 1;
										if (flag59)
										{
											menuString[1] += "|";
											menuOffX[1] = 1;
										}
										else
										{
											menuString[1] += " ";
										}
										menuClip[0] = true;
										menuClip[1] = true;
										menuOffY[1] = -20;
										menuOffY[2] = 20;
										menuString[2] = Lang.menu[4];
										menuString[3] = Lang.menu[5];
										num4 = 4;
										bool flag60 = selectedMenu == 3;
										if (flag60)
										{
											bool flag61 = Terraria.Social.SocialAPI.Network != null;
											if (flag61)
											{
												menuMode = 889;
											}
											else
											{
												menuMode = 6;
											}
											// Leaving the screen clears the password so it does
											// not carry over to a later attempt.
											Netplay.ServerPassword = "";
										}
										else
										{
											// autoPass also triggers the launch, so while it is
											// set this screen starts a server on the first frame
											// it is shown, with no click. Mode 889 clears autoPass
											// before switching here, and a successful launch sets
											// it again.
											bool flag62 = selectedMenu == 2 || inputTextEnter || autoPass;
											if (flag62)
											{
												// This builds the server command line. The password
												// is escaped and quoted so a quote or trailing
												// backslash in it reaches the server unchanged; a
												// password of a, a double quote and b is passed as
												// "a\"b". The language number, world path and listen
												// port follow.
												string text = "-autoshutdown -password \"" + EscapeServerArgument(Netplay.ServerPassword) + "\" -lang " + Lang.lang;
												bool isCloudSave = ActiveWorldFileData.IsCloudSave;
												if (isCloudSave)
												{
													// Cloud saves pass their path with -cloudworld and
													// local files with -world, both in quotes.
													text = text + " -cloudworld \"" + worldPathName + "\"";
												}
												else
												{
													text = text + " -world \"" + worldPathName + "\"";
												}
												text = text + " -port " + Netplay.ListenPort;
												// The server runs as a separate process without a
												// window. UseShellExecute must be false for
												// CreateNoWindow to take effect, and
												// StartInfo.FileName names the executable relative
												// to the working directory.
												tServer.StartInfo.FileName = "TerrariaServer.exe";
												tServer.StartInfo.Arguments = text;
												bool flag63 = libPath != "";
												if (flag63)
												{
													// -loadlib and libPath are appended only when
													// libPath is not an empty string.
													tServer.StartInfo.Arguments += " -loadlib " + libPath;
												}
												tServer.StartInfo.UseShellExecute = false;
												tServer.StartInfo.CreateNoWindow = true;
												// When a SocialAPI.Network layer exists, it launches
												// the process with the chosen MenuServerMode;
												// otherwise the process is started directly.
												bool flag64 = Terraria.Social.SocialAPI.Network != null;
												if (flag64)
												{
													Terraria.Social.SocialAPI.Network.LaunchLocalServer(tServer, MenuServerMode);
												}
												else
												{
													tServer.Start();
												}
												Netplay.SetRemoteIP("127.0.0.1");
												autoPass = true;
												statusText = Lang.menu[8];
												Netplay.StartTcpClient();
												menuMode = 10;
											}
										}
									}
									else
									{
										// These are server options for hosting (mode 889).
										// MenuServerMode is a set of flags: rows 1 to 3 each flip
										// one flag, row 4 starts password entry and row 5 returns
										// to mode 6.
										bool flag65 = menuMode == 889;
										if (flag65)
										{
											num = 200;
											num3 = 60;
											menuOffY[1] = 30;
											menuOffY[2] = 30;
											menuOffY[3] = 30;
											menuOffY[4] = 70;
											menuOffY[5] = 70;
											num4 = 6;
											menuString[0] = Lang.menu[47];
											menuString[4] = Lang.menu[144];
											menuString[5] = Lang.menu[5];
											menuClip[0] = true;
											// Without the Lobby flag, every other flag is cleared
											// and rows 2 and 3 are blanked and clipped, so their
											// toggles cannot be reached. For example, with Lobby
											// and FriendsCanJoin set, a click on row 1 clears
											// Lobby, and on the next frame this branch resets the
											// whole mode to None.
											bool flag66 = !MenuServerMode.HasFlag(Terraria.Net.ServerMode.Lobby);
											if (flag66)
											{
												MenuServerMode = Terraria.Net.ServerMode.None;
												menuClip[2] = true;
												menuClip[3] = true;
												menuString[1] = Lang.menu[136];
												menuString[2] = "";
												menuString[3] = "";
											}
											else
											{
												menuString[1] = Lang.menu[137];
												// With Lobby on, row 2's text follows
												// FriendsCanJoin, and row 3 picks one of Lang.menu
												// 140 to 143 from the four combinations of
												// FriendsCanJoin and FriendsOfFriends.
												bool flag67 = MenuServerMode.HasFlag(Terraria.Net.ServerMode.FriendsCanJoin);
												if (flag67)
												{
													menuString[2] = Lang.menu[139];
													bool flag68 = MenuServerMode.HasFlag(Terraria.Net.ServerMode.FriendsOfFriends);
													if (flag68)
													{
														menuString[3] = Lang.menu[143];
													}
													else
													{
														menuString[3] = Lang.menu[142];
													}
												}
												else
												{
													menuString[2] = Lang.menu[138];
													bool flag69 = MenuServerMode.HasFlag(Terraria.Net.ServerMode.FriendsOfFriends);
													if (flag69)
													{
														menuString[3] = Lang.menu[141];
													}
													else
													{
														menuString[3] = Lang.menu[140];
													}
												}
											}
											int num11 = selectedMenu;
											switch (num11)
											{
											case 1:
												// XOR flips only the chosen flag. Turning Lobby back
												// on starts from None, because the clearing above
												// ran while it was off.
												MenuServerMode ^= Terraria.Net.ServerMode.Lobby;
												PlaySound(12, -1, -1, 1, 1f, 0f);
												break;
											case 2:
												MenuServerMode ^= Terraria.Net.ServerMode.FriendsCanJoin;
												PlaySound(12, -1, -1, 1, 1f, 0f);
												break;
											case 3:
												MenuServerMode ^= Terraria.Net.ServerMode.FriendsOfFriends;
												PlaySound(12, -1, -1, 1, 1f, 0f);
												break;
											case 4:
												// Before switching to password entry, the input
												// buffer is cleared, the password emptied,
												// GetInputText fed an empty string and autoPass
												// turned off. Without autoPass off, mode 30 would
												// launch at once.
												clrInput();
												Netplay.ServerPassword = "";
												GetInputText("");
												autoPass = false;
												menuMode = 30;
												PlaySound(10, -1, -1, 1, 1f, 0f);
												break;
											case 5:
												menuMode = 6;
												PlaySound(11, -1, -1, 1, 1f, 0f);
												break;
											}
										}
										else
										{
											// This is a message screen (mode 15). statusText sits
											// at row 0, drawn at 0.35 of normal size by the row
											// loop, and row 1 disconnects and returns to the title
											// screen.
											bool flag70 = menuMode == 15;
											if (flag70)
											{
												num4 = 2;
												menuString[0] = statusText;
												menuClip[0] = true;
												num = 80;
												num3 = 70;
												menuString[1] = Lang.menu[5];
												bool flag71 = selectedMenu == 1;
												if (flag71)
												{
													Netplay.disconnect = true;
													PlaySound(11, -1, -1, 1, 1f, 0f);
													menuMode = 0;
													netMode = 0;
												}
											}
											else
											{
												// In mode 200, row 1 tries a restore. If a file at
												// worldPathName plus ".bak" exists in the active
												// world's storage (cloud or local), it is moved over
												// the world file, the world is played and mode 10
												// shows status. Otherwise the screen falls back to
												// the title screen with netMode 0. Row 2 also
												// returns to the title screen.
												bool flag72 = menuMode == 200;
												if (flag72)
												{
													num4 = 3;
													menuString[0] = Lang.menu[9];
													menuClip[0] = true;
													num -= 30;
													menuOffY[1] = 70;
													menuOffY[2] = 58;
													menuString[1] = Lang.menu[10];
													menuString[2] = Lang.menu[6];
													bool flag73 = selectedMenu == 1;
													if (flag73)
													{
														bool flag74 = Terraria.Utilities.FileUtilities.Exists(worldPathName + ".bak", ActiveWorldFileData.IsCloudSave);
														if (flag74)
														{
															Terraria.Utilities.FileUtilities.Move(worldPathName + ".bak", worldPathName, ActiveWorldFileData.IsCloudSave, true);
															PlaySound(10, -1, -1, 1, 1f, 0f);
															WorldGen.playWorld();
															menuMode = 10;
														}
														else
														{
															PlaySound(11, -1, -1, 1, 1f, 0f);
															menuMode = 0;
															netMode = 0;
														}
													}
													bool flag75 = selectedMenu == 2;
													if (flag75)
													{
														PlaySound(11, -1, -1, 1, 1f, 0f);
														menuMode = 0;
														netMode = 0;
													}
												}
												else
												{
													// Mode 201 uses the same header as mode 200, with a
													// clipped message row and only a Back row, so no
													// restore is offered.
													bool flag76 = menuMode == 201;
													if (flag76)
													{
														num4 = 3;
														menuString[0] = Lang.menu[9];
														menuClip[0] = true;
														menuClip[1] = true;
														num -= 30;
														menuOffY[1] = -30;
														menuOffY[2] = 58;
														menuString[1] = Lang.menu[11];
														menuString[2] = Lang.menu[5];
														bool flag77 = selectedMenu == 2;
														if (flag77)
														{
															PlaySound(11, -1, -1, 1, 1f, 0f);
															menuMode = 0;
															netMode = 0;
														}
													}
													else
													{
														// Modes 10 and 16 only show status: one clipped
														// statusText row at y 300 and nothing to select.
														bool flag78 = menuMode == 10;
														if (flag78)
														{
															num4 = 1;
															menuString[0] = statusText;
															menuClip[0] = true;
															num = 300;
														}
														else
														{
															bool flag79 = menuMode == 16;
															if (flag79)
															{
																num4 = 1;
																menuString[0] = statusText;
																menuClip[0] = true;
																num = 300;
															}
															else
															{
																// This is the title screen (mode 0). On every frame
																// it resets per-world state: Procs menu values, the
																// eclipse and seasonal moon flags, server-side
																// characters, and the multiplayer flags including
																// netMode.
																bool flag80 = menuMode == 0;
																if (flag80)
																{
																	Procs.ResetValuesMenu();
																	eclipse = false;
																	pumpkinMoon = false;
																	snowMoon = false;
																	ServerSideCharacter = false;
																	menuMultiplayer = false;
																	menuServer = false;
																	netMode = 0;
																	// Nine effect names are each checked against both
																	// SkyManager and the scene filters, and any active
																	// one is deactivated. The BloodMoon filter and the
																	// Martian and Slime skies are then handled the same
																	// way.
																	for (int n = 0; n < 9; n++)
																	{
																		string text2 = "";
																		int num12 = n;
																		switch (num12)
																		{
																		case 0:
																			text2 = "Solar";
																			break;
																		case 1:
																			text2 = "Vortex";
																			break;
																		case 2:
																			text2 = "Nebula";
																			break;
																		case 3:
																			text2 = "Stardust";
																			break;
																		case 4:
																			text2 = "MoonLord";
																			break;
																		case 5:
																			text2 = "MonolithSolar";
																			break;
																		case 6:
																			text2 = "MonolithVortex";
																			break;
																		case 7:
																			text2 = "MonolithNebula";
																			break;
																		case 8:
																			text2 = "MonolithStardust";
																			break;
																		}
																		bool flag81 = Terraria.Graphics.Effects.SkyManager.Instance[text2].IsActive();
																		if (flag81)
																		{
																			Terraria.Graphics.Effects.SkyManager.Instance.Deactivate(text2, new object[0]);
																		}
																		bool flag82 = Terraria.Graphics.Effects.Filters.Scene[text2].IsActive();
																		if (flag82)
																		{
																			Terraria.Graphics.Effects.Filters.Scene[text2].Deactivate(new object[0]);
																		}
																	}
																	bool flag83 = Terraria.Graphics.Effects.Filters.Scene["BloodMoon"].IsActive();
																	if (flag83)
																	{
																		Terraria.Graphics.Effects.Filters.Scene["BloodMoon"].Deactivate(new object[0]);
																	}
																	bool flag84 = Terraria.Graphics.Effects.SkyManager.Instance["Martian"].IsActive();
																	if (flag84)
																	{
																		Terraria.Graphics.Effects.SkyManager.Instance["Martian"].Deactivate(new object[0]);
																	}
																	bool flag85 = Terraria.Graphics.Effects.SkyManager.Instance["Slime"].IsActive();
																	if (flag85)
																	{
																		Terraria.Graphics.Effects.SkyManager.Instance["Slime"].Deactivate(new object[0]);
																	}
																	// num13 numbers the rows in order, so a row can be
																	// inserted or removed without renumbering the checks
																	// after it. It ends at 5, matching num4.
																	int num13 = 0;
																	num4 = 5;
																	num3 = 60;
																	menuString[num13] = Lang.menu[12];
																	bool flag86 = selectedMenu == num13;
																	if (flag86)
																	{
																		PlaySound(10, -1, -1, 1, 1f, 0f);
																		menuMode = 1;
																	}
																	num13++;
																	menuString[num13] = Lang.menu[13];
																	bool flag87 = selectedMenu == num13;
																	if (flag87)
																	{
																		PlaySound(10, -1, -1, 1, 1f, 0f);
																		menuMode = 12;
																	}
																	num13++;
																	menuString[num13] = Lang.menu[131];
																	bool flag88 = selectedMenu == num13;
																	if (flag88)
																	{
																		PlaySound(10, -1, -1, 1, 1f, 0f);
																		// Achievements are shown by MenuUI, so the mode
																		// becomes 888, the value that hands drawing to
																		// MenuUI after this chain.
																		MenuUI.SetState(AchievementsMenu);
																		menuMode = 888;
																	}
																	num13++;
																	menuString[num13] = Lang.menu[14];
																	bool flag89 = selectedMenu == num13;
																	if (flag89)
																	{
																		PlaySound(10, -1, -1, 1, 1f, 0f);
																		menuMode = 11;
																	}
																	num13++;
																	menuString[num13] = Lang.menu[15];
																	bool flag90 = selectedMenu == num13;
																	if (flag90)
																	{
																		// The last row calls QuitGame directly, with no
																		// confirmation screen.
																		QuitGame();
																	}
																	num13++;
																}
																else
																{
																	// The character list is a MenuUI state. This branch
																	// only installs it and switches to 888, leaving no
																	// rows of its own.
																	bool flag91 = menuMode == 1;
																	if (flag91)
																	{
																		MenuUI.SetState(_characterSelectMenu);
																		menuMode = 888;
																	}
																	else
																	{
																		// This is the character editor (mode 2) with the
																		// player preview. Rows 0 to 2 open the hair, eye and
																		// skin colour pickers, row 3 the clothes screen, row
																		// 4 toggles PendingPlayer.Male, row 5 opens the
																		// difficulty screen, row 6 goes on to naming, row 7
																		// randomises and row 8 returns to the list.
																		bool flag92 = menuMode == 2;
																		if (flag92)
																		{
																			flag20 = true;
																			bool flag93 = selectedMenu == 0;
																			if (flag93)
																			{
																				menuMode = 17;
																				PlaySound(10, -1, -1, 1, 1f, 0f);
																				// Each picker edits selColor, so it is seeded with
																				// the colour being changed before the switch.
																				selColor = PendingPlayer.hairColor;
																			}
																			bool flag94 = selectedMenu == 1;
																			if (flag94)
																			{
																				menuMode = 18;
																				PlaySound(10, -1, -1, 1, 1f, 0f);
																				selColor = PendingPlayer.eyeColor;
																			}
																			bool flag95 = selectedMenu == 2;
																			if (flag95)
																			{
																				menuMode = 19;
																				PlaySound(10, -1, -1, 1, 1f, 0f);
																				selColor = PendingPlayer.skinColor;
																			}
																			bool flag96 = selectedMenu == 3;
																			if (flag96)
																			{
																				menuMode = 20;
																				PlaySound(10, -1, -1, 1, 1f, 0f);
																			}
																			menuString[0] = Lang.menu[18];
																			menuString[1] = Lang.menu[19];
																			menuString[2] = Lang.menu[20];
																			menuString[3] = Lang.menu[21];
																			num = 220;
																			// Rows 0 to 5 are drawn at 0.75 scale and rows 6 to
																			// 8 at the 0.9 scale.
																			for (int num14 = 0; num14 < 9; num14++)
																			{
																				bool flag97 = num14 < 6;
																				if (flag97)
																				{
																					menuItemScale2[num14] = 0.75f;
																				}
																				else
																				{
																					menuItemScale2[num14] = 0.9f;
																				}
																			}
																			num3 = 38;
																			menuOffY[6] = 6;
																			menuOffY[7] = 12;
																			menuOffY[8] = 18;
																			// The preview sits 25 px left of centre at y 176;
																			// the picker and clothes screens place it at y 210.
																			num6 = screenWidth / 2 - 25;
																			num7 = 176;
																			bool male = PendingPlayer.Male;
																			if (male)
																			{
																				menuString[4] = Lang.menu[22];
																			}
																			else
																			{
																				menuString[4] = Lang.menu[23];
																			}
																			bool flag98 = selectedMenu == 4;
																			if (flag98)
																			{
																				bool male2 = PendingPlayer.Male;
																				if (male2)
																				{
																					PlaySound(25, -1, -1, 1, 1f, 0f);
																					PendingPlayer.Male = false;
																				}
																				else
																				{
																					PlaySound(1, -1, -1, 1, 1f, 0f);
																					PendingPlayer.Male = true;
																				}
																			}
																			// The difficulty row shows the current value. Values
																			// 2 and 1 also set menuState so the text takes
																			// hcColor or mcColor, while 0 keeps the default
																			// colour.
																			bool flag99 = PendingPlayer.difficulty == 2;
																			if (flag99)
																			{
																				menuString[5] = Lang.menu[24];
																				menuState[5] = PendingPlayer.difficulty;
																			}
																			else
																			{
																				bool flag100 = PendingPlayer.difficulty == 1;
																				if (flag100)
																				{
																					menuString[5] = Lang.menu[25];
																					menuState[5] = PendingPlayer.difficulty;
																				}
																				else
																				{
																					menuString[5] = Lang.menu[26];
																				}
																			}
																			bool flag101 = selectedMenu == 5;
																			if (flag101)
																			{
																				PlaySound(10, -1, -1, 1, 1f, 0f);
																				menuMode = 222;
																			}
																			// Row 7 rolls a complete random appearance for
																			// PendingPlayer.
																			bool flag102 = selectedMenu == 7;
																			if (flag102)
																			{
																				PlaySound(12, -1, -1, 1, 1f, 0f);
																				// The hair index is drawn from 0 to
																				// maxCharSelectHair - 1.
																				PendingPlayer.hair = rand.Next(Main.maxCharSelectHair);
																				PendingPlayer.eyeColor = randColor();
																				// The eye colour is rerolled until R+G+B is at most
																				// 300, so any roll summing to 301 or more is thrown
																				// away.
																				while (PendingPlayer.eyeColor.R + PendingPlayer.eyeColor.G + PendingPlayer.eyeColor.B > 300)
																				{
																					PendingPlayer.eyeColor = randColor();
																				}
																				PendingPlayer.hairColor = randColor();
																				PendingPlayer.pantsColor = randColor();
																				PendingPlayer.shirtColor = randColor();
																				PendingPlayer.shoeColor = randColor();
																				PendingPlayer.skinColor = randColor();
																				// Skin is rebuilt from fixed channel ranges times a
																				// shade factor. Next(60,116) yields 60..115, so the
																				// factor is 0.60 to 1.15, and the 15 outcomes above
																				// 100 are clamped to 1. With a factor of 0.8, red
																				// lands in 192..204, green in 88..111 and blue in
																				// 60..87.
																				float num15 = (float)rand.Next(60, 116) * 0.01f;
																				bool flag103 = num15 > 1f;
																				if (flag103)
																				{
																					num15 = 1f;
																				}
																				PendingPlayer.skinColor.R = (byte)((float)rand.Next(240, 256) * num15);
																				PendingPlayer.skinColor.G = (byte)((float)rand.Next(110, 140) * num15);
																				PendingPlayer.skinColor.B = (byte)((float)rand.Next(75, 110) * num15);
																				PendingPlayer.underShirtColor = randColor();
																				// num16 is the 1-based hair number. A hair in the
																				// listed set sets Male to false; any other hair sets
																				// it to true.
																				int num16 = PendingPlayer.hair + 1;
																				bool flag104 = num16 == 5 || num16 == 6 || num16 == 7 || num16 == 19 || num16 == 12 || num16 == 18 || num16 == 21 || num16 == 23 || num16 == 26 || num16 == 27 || num16 == 30 || num16 == 33;
																				if (flag104)
																				{
																					PendingPlayer.Male = false;
																				}
																				else
																				{
																					PendingPlayer.Male = true;
																				}
																				// skinVariant is drawn from 0..7, covering both
																				// groups of four that the clothes screen steps
																				// within.
																				PendingPlayer.skinVariant = rand.Next(8);
																			}
																			menuString[7] = Lang.menu[27];
																			menuString[6] = Lang.menu[28];
																			// The create row is blanked unless the race is
																			// playable or Procs.Devscript is set. An empty
																			// string gives a zero-width hit box, so the row
																			// cannot be clicked.
																			bool flag105 = !PendingPlayer.race.Playable && !Procs.Devscript;
																			if (flag105)
																			{
																				menuString[6] = "";
																			}
																			menuString[8] = Lang.menu[5];
																			num4 = 9;
																			// Back is tested first, so if row 8 was selected the
																			// create branch is not reached on the same frame.
																			bool flag106 = selectedMenu == 8;
																			if (flag106)
																			{
																				PlaySound(11, -1, -1, 1, 1f, 0f);
																				menuMode = 1;
																			}
																			else
																			{
																				bool flag107 = selectedMenu == 6;
																				if (flag107)
																				{
																					PlaySound(10, -1, -1, 1, 1f, 0f);
																					// Naming starts from an empty name and a cleared
																					// input buffer.
																					PendingPlayer.name = "";
																					menuMode = 3;
																					clrInput();
																				}
																			}
																		}
																		else
																		{
																			// This is the difficulty choice (mode 222). The
																			// header follows the row hovered last frame, and
																			// rows 2 and 3 are coloured through menuState 1 and
																			// 2. Each of rows 1 to 3 stores difficulty 0, 1 or 2
																			// and returns to the editor; no sound is played
																			// here.
																			bool flag108 = menuMode == 222;
																			if (flag108)
																			{
																				bool flag109 = focusMenu == 3;
																				if (flag109)
																				{
																					menuString[0] = Lang.menu[29];
																				}
																				else
																				{
																					bool flag110 = focusMenu == 2;
																					if (flag110)
																					{
																						menuString[0] = Lang.menu[30];
																					}
																					else
																					{
																						bool flag111 = focusMenu == 1;
																						if (flag111)
																						{
																							menuString[0] = Lang.menu[31];
																						}
																						else
																						{
																							menuString[0] = Lang.menu[32];
																						}
																					}
																				}
																				num3 = 58;
																				menuOffY[1] = 25;
																				menuOffY[2] = 25;
																				menuOffY[3] = 25;
																				menuClip[0] = true;
																				menuString[1] = Lang.menu[26];
																				menuString[2] = Lang.menu[25];
																				menuState[2] = 1;
																				menuString[3] = Lang.menu[24];
																				menuState[3] = 2;
																				num4 = 4;
																				bool flag112 = selectedMenu == 1;
																				if (flag112)
																				{
																					PendingPlayer.difficulty = 0;
																					menuMode = 2;
																				}
																				else
																				{
																					bool flag113 = selectedMenu == 2;
																					if (flag113)
																					{
																						menuMode = 2;
																						PendingPlayer.difficulty = 1;
																					}
																					else
																					{
																						bool flag114 = selectedMenu == 3;
																						if (flag114)
																						{
																							PendingPlayer.difficulty = 2;
																							menuMode = 2;
																						}
																					}
																				}
																			}
																			else
																			{
																				// This is the clothes screen (mode 20) with the
																				// preview. Rows 0 to 3 open the shirt, undershirt,
																				// pants and shoe pickers (modes 21 to 24) after
																				// seeding selColor, row 4 steps the skin variant and
																				// row 5 returns to the editor.
																				bool flag115 = menuMode == 20;
																				if (flag115)
																				{
																					flag20 = true;
																					bool flag116 = selectedMenu == 0;
																					if (flag116)
																					{
																						menuMode = 21;
																						PlaySound(10, -1, -1, 1, 1f, 0f);
																						selColor = PendingPlayer.shirtColor;
																					}
																					bool flag117 = selectedMenu == 1;
																					if (flag117)
																					{
																						menuMode = 22;
																						PlaySound(10, -1, -1, 1, 1f, 0f);
																						selColor = PendingPlayer.underShirtColor;
																					}
																					bool flag118 = selectedMenu == 2;
																					if (flag118)
																					{
																						menuMode = 23;
																						PlaySound(10, -1, -1, 1, 1f, 0f);
																						selColor = PendingPlayer.pantsColor;
																					}
																					bool flag119 = selectedMenu == 3;
																					if (flag119)
																					{
																						selColor = PendingPlayer.shoeColor;
																						menuMode = 24;
																						PlaySound(10, -1, -1, 1, 1f, 0f);
																					}
																					bool flag120 = selectedMenu == 5;
																					if (flag120)
																					{
																						PlaySound(11, -1, -1, 1, 1f, 0f);
																						menuMode = 2;
																					}
																					bool flag121 = selectedMenu == 4;
																					if (flag121)
																					{
																						PlaySound(12, -1, -1, 1, 1f, 0f);
																						// Skin variants form two groups of four, and
																						// stepping stays inside the current group: 3 steps
																						// to 0 and 7 steps to 4. So variant 2 cycles 3, 0,
																						// 1, 2 and variant 6 cycles 7, 4, 5, 6.
																						bool flag122 = PendingPlayer.skinVariant < 4;
																						if (flag122)
																						{
																							PendingPlayer.skinVariant++;
																							bool flag123 = PendingPlayer.skinVariant == 4;
																							if (flag123)
																							{
																								PendingPlayer.skinVariant = 0;
																							}
																						}
																						else
																						{
																							PendingPlayer.skinVariant++;
																							bool flag124 = PendingPlayer.skinVariant == 8;
																							if (flag124)
																							{
																								PendingPlayer.skinVariant = 4;
																							}
																						}
																					}
																					num6 = screenWidth / 2 - 25;
																					num7 = 210;
																					num = 260;
																					num3 = 58;
																					num4 = 6;
																					menuString[0] = Lang.menu[33];
																					menuString[1] = Lang.menu[34];
																					menuString[2] = Lang.menu[35];
																					menuString[3] = Lang.menu[36];
																					menuString[4] = Lang.menu[127];
																					menuString[5] = Lang.menu[5];
																					menuOffY[5] = 20;
																				}
																				else
																				{
																					// This is the hair screen (mode 17). The picker
																					// edits selColor, and this branch copies it into
																					// hairColor every frame, so the preview follows the
																					// sliders as they move. The picker sits at y 390,
																					// below the style row.
																					bool flag125 = menuMode == 17;
																					if (flag125)
																					{
																						flag20 = true;
																						num6 = screenWidth / 2 - 25;
																						num7 = 210;
																						control = true;
																						num8 = 390;
																						num = 260;
																						num3 = 60;
																						PendingPlayer.hairColor = selColor;
																						num4 = 3;
																						// Row 0 shows the 1-based style number, so hair
																						// index 0 reads 1.
																						menuString[0] = Lang.menu[37] + " " + (PendingPlayer.hair + 1);
																						menuString[1] = Lang.menu[38];
																						menuClip[1] = true;
																						menuOffY[2] = 160;
																						menuOffY[1] = 20;
																						menuString[2] = Lang.menu[5];
																						int maxCharSelectHair = Main.maxCharSelectHair;
																						// A left click on row 0 moves to the next style,
																						// wrapping from the last back to 0.
																						bool flag126 = selectedMenu == 0;
																						if (flag126)
																						{
																							PlaySound(12, -1, -1, 1, 1f, 0f);
																							PendingPlayer.hair++;
																							bool flag127 = PendingPlayer.hair >= maxCharSelectHair;
																							if (flag127)
																							{
																								PendingPlayer.hair = 0;
																							}
																						}
																						else
																						{
																							// selectedMenu2 is the row right-clicked last frame
																							// and steps back one style, wrapping from 0 to the
																							// last. A left click on row 0 in the same frame
																							// takes precedence.
																							bool flag128 = selectedMenu2 == 0;
																							if (flag128)
																							{
																								PlaySound(12, -1, -1, 1, 1f, 0f);
																								PendingPlayer.hair--;
																								bool flag129 = PendingPlayer.hair < 0;
																								if (flag129)
																								{
																									PendingPlayer.hair = maxCharSelectHair - 1;
																								}
																							}
																						}
																						bool flag130 = selectedMenu == 2;
																						if (flag130)
																						{
																							menuMode = 2;
																							PlaySound(11, -1, -1, 1, 1f, 0f);
																						}
																					}
																					else
																					{
																						// This is the eye colour picker (mode 18). It
																						// matches the hair screen without the style row,
																						// with the picker at y 370 and the colour copied
																						// into eyeColor every frame. Back returns to the
																						// editor.
																						bool flag131 = menuMode == 18;
																						if (flag131)
																						{
																							flag20 = true;
																							num6 = screenWidth / 2 - 25;
																							num7 = 210;
																							control = true;
																							num8 = 370;
																							num = 240;
																							num3 = 60;
																							PendingPlayer.eyeColor = selColor;
																							num4 = 3;
																							menuString[0] = "";
																							menuString[1] = Lang.menu[39];
																							menuClip[1] = true;
																							menuOffY[2] = 170;
																							menuOffY[1] = 20;
																							menuString[2] = Lang.menu[5];
																							bool flag132 = selectedMenu == 2;
																							if (flag132)
																							{
																								menuMode = 2;
																								PlaySound(11, -1, -1, 1, 1f, 0f);
																							}
																						}
																						else
																						{
																							// The skin colour picker (mode 19) is identical
																							// apart from writing skinColor.
																							bool flag133 = menuMode == 19;
																							if (flag133)
																							{
																								flag20 = true;
																								num6 = screenWidth / 2 - 25;
																								num7 = 210;
																								control = true;
																								num8 = 370;
																								num = 240;
																								num3 = 60;
																								PendingPlayer.skinColor = selColor;
																								num4 = 3;
																								menuString[0] = "";
																								menuString[1] = Lang.menu[40];
																								menuClip[1] = true;
																								menuOffY[2] = 170;
																								menuOffY[1] = 20;
																								menuString[2] = Lang.menu[5];
																								bool flag134 = selectedMenu == 2;
																								if (flag134)
																								{
																									menuMode = 2;
																									PlaySound(11, -1, -1, 1, 1f, 0f);
																								}
																							}
																							else
																							{
																								// The shirt picker (mode 21) works like the others,
																								// but Back returns to the clothes screen (mode 20)
																								// rather than the editor; the same holds for modes
																								// 22 to 24.
																								bool flag135 = menuMode == 21;
																								if (flag135)
																								{
																									flag20 = true;
																									num6 = screenWidth / 2 - 25;
																									num7 = 210;
																									control = true;
																									num8 = 370;
																									num = 240;
																									num3 = 60;
																									PendingPlayer.shirtColor = selColor;
																									num4 = 3;
																									menuString[0] = "";
																									menuString[1] = Lang.menu[41];
																									menuClip[1] = true;
																									menuOffY[2] = 170;
																									menuOffY[1] = 20;
																									menuString[2] = Lang.menu[5];
																									bool flag136 = selectedMenu == 2;
																									if (flag136)
																									{
																										menuMode = 20;
																										PlaySound(11, -1, -1, 1, 1f, 0f);
																									}
																								}
																								else
																								{
																									// Undershirt colour picker, writing underShirtColor
																									// each frame.
																									bool flag137 = menuMode == 22;
																									if (flag137)
																									{
																										flag20 = true;
																										num6 = screenWidth / 2 - 25;
																										num7 = 210;
																										control = true;
																										num8 = 370;
																										num = 240;
																										num3 = 60;
																										PendingPlayer.underShirtColor = selColor;
																										num4 = 3;
																										menuString[0] = "";
																										menuString[1] = Lang.menu[42];
																										menuClip[1] = true;
																										menuOffY[2] = 170;
																										menuOffY[1] = 20;
																										menuString[2] = Lang.menu[5];
																										bool flag138 = selectedMenu == 2;
																										if (flag138)
																										{
																											menuMode = 20;
																											PlaySound(11, -1, -1, 1, 1f, 0f);
																										}
																									}
																									else
																									{
																										// Pants colour picker, writing pantsColor each
																										// frame.
																										bool flag139 = menuMode == 23;
																										if (flag139)
																										{
																											flag20 = true;
																											num6 = screenWidth / 2 - 25;
																											num7 = 210;
																											control = true;
																											num8 = 370;
																											num = 240;
																											num3 = 60;
																											PendingPlayer.pantsColor = selColor;
																											num4 = 3;
																											menuString[0] = "";
																											menuString[1] = Lang.menu[43];
																											menuClip[1] = true;
																											menuOffY[2] = 170;
																											menuOffY[1] = 20;
																											menuString[2] = Lang.menu[5];
																											bool flag140 = selectedMenu == 2;
																											if (flag140)
																											{
																												menuMode = 20;
																												PlaySound(11, -1, -1, 1, 1f, 0f);
																											}
																										}
																										else
																										{
																											// Shoe colour picker, writing shoeColor each frame.
																											bool flag141 = menuMode == 24;
																											if (flag141)
																											{
																												flag20 = true;
																												num6 = screenWidth / 2 - 25;
																												num7 = 210;
																												control = true;
																												num8 = 370;
																												num = 240;
																												num3 = 60;
																												PendingPlayer.shoeColor = selColor;
																												num4 = 3;
																												menuString[0] = "";
																												menuString[1] = Lang.menu[44];
																												menuClip[1] = true;
																												menuOffY[2] = 170;
																												menuOffY[1] = 20;
																												menuString[2] = Lang.menu[5];
																												bool flag142 = selectedMenu == 2;
																												if (flag142)
																												{
																													menuMode = 20;
																													PlaySound(11, -1, -1, 1, 1f, 0f);
																												}
																											}
																											else
																											{
																												// This is name entry (mode 3). The typed text is cut
																												// to Player.nameLen characters, and a sound plays
																												// when it changes.
																												bool flag143 = menuMode == 3;
																												if (flag143)
																												{
																													string name = PendingPlayer.name;
																													PendingPlayer.name = GetInputText(PendingPlayer.name);
																													bool flag144 = PendingPlayer.name.Length > Player.nameLen;
																													if (flag144)
																													{
																														PendingPlayer.name = PendingPlayer.name.Substring(0, Player.nameLen);
																													}
																													bool flag145 = name != PendingPlayer.name;
																													if (flag145)
																													{
																														PlaySound(12, -1, -1, 1, 1f, 0f);
																													}
																													menuString[0] = Lang.menu[45];
																													// Accept (row 2) is disabled through menuHimes until
																													// the name contains a character other than a space.
																													menuHimes[2] = true;
																													bool flag146 = PendingPlayer.name != "";
																													if (flag146)
																													{
																														// A leading space wipes the whole name, so the name
																														// can never start with a space.
																														bool flag147 = PendingPlayer.name.Substring(0, 1) == " ";
																														if (flag147)
																														{
																															PendingPlayer.name = "";
																														}
																														for (int num16 = 0; num16 < PendingPlayer.name.Length; num16++)
																														{
																															bool flag148 = PendingPlayer.name.Substring(num16, 1) != " ";
																															if (flag148)
																															{
																																menuHimes[2] = false;
																															}
																														}
																													}
																													textBlinkerCount++;
																													bool flag149 = textBlinkerCount >= 20;
																													if (flag149)
																													{
																														bool flag150 = textBlinkerState == 0;
																														if (flag150)
																														{
																															textBlinkerState = 1;
																														}
																														else
																														{
																															textBlinkerState = 0;
																														}
																														textBlinkerCount = 0;
																													}
																													// The field row shows the name followed by the
																													// blinking caret or a space.
																													menuString[1] = PendingPlayer.name;
																													bool flag151 = textBlinkerState == 1;
																													if (flag151)
																													{
																														menuString[1] += "|";
																														menuOffX[1] = 1;
																													}
																													else
																													{
																														menuString[1] += " ";
																													}
																													menuClip[0] = true;
																													menuClip[1] = true;
																													menuOffY[1] = -20;
																													menuOffY[2] = 20;
																													menuString[2] = Lang.menu[4];
																													menuString[3] = Lang.menu[5];
																													num4 = 4;
																													bool flag152 = selectedMenu == 3;
																													if (flag152)
																													{
																														PlaySound(11, -1, -1, 1, 1f, 0f);
																														menuMode = 2;
																													}
																													// Enter counts only while Accept is enabled. A click
																													// on row 2 cannot happen while it is disabled,
																													// because disabled rows take no focus.
																													bool flag153 = selectedMenu == 2 || (!menuHimes[2] && inputTextEnter);
																													if (flag153)
																													{
																														// The log line uses the name before trimming. The
																														// name is then trimmed, saved as a new player file,
																														// the player list is reloaded and the screen returns
																														// to the list.
																														Procs.AddLogEntry(string.Concat(new string[]
																														{
																															"[",
																															PendingPlayer.name,
																															"], the [",
																															PendingPlayer.race.Name,
																															"] has been created!"
																														}), ConsoleColor.Green);
																														PendingPlayer.name = PendingPlayer.name.Trim();
																														Terraria.IO.PlayerFileData.CreateAndSave(PendingPlayer);
																														LoadPlayers();
																														PlaySound(10, -1, -1, 1, 1f, 0f);
																														menuMode = 1;
																													}
																												}
																												else
																												{
																													// Mode 4 has no branch of its own and leaves num4 at
																													// 0, so nothing is listed or clickable.
																													bool flag154 = menuMode != 4;
																													if (flag154)
																													{
																														// This confirms deleting PlayerList[selectedPlayer]
																														// (mode 5). Row 1 calls ErasePlayer, row 2 cancels,
																														// and both return to the character list.
																														bool flag155 = menuMode == 5;
																														if (flag155)
																														{
																															menuString[0] = Lang.menu[46] + " " + PlayerList[selectedPlayer].Player.name + "?";
																															menuClip[0] = true;
																															menuString[1] = Lang.menu[104];
																															menuString[2] = Lang.menu[105];
																															num4 = 3;
																															bool flag156 = selectedMenu == 1;
																															if (flag156)
																															{
																																ErasePlayer(selectedPlayer);
																																PlaySound(10, -1, -1, 1, 1f, 0f);
																																menuMode = 1;
																															}
																															else
																															{
																																bool flag157 = selectedMenu == 2;
																																if (flag157)
																																{
																																	PlaySound(11, -1, -1, 1, 1f, 0f);
																																	menuMode = 1;
																																}
																															}
																														}
																														else
																														{
																															// World selection is a MenuUI state, installed here
																															// before switching to 888.
																															bool flag158 = menuMode == 6;
																															if (flag158)
																															{
																																MenuUI.SetState(_worldSelectMenu);
																																menuMode = 888;
																															}
																															else
																															{
																																// This is world difficulty (mode -7). Rows 2 to 4
																																// choose Normal, Expert or Master, rows 0 and 1
																																// describe the hovered choice, and row 5 returns to
																																// mode 6. Any choice leads to world naming at mode
																																// 7.
																																bool flag159 = menuMode == -7;
																																if (flag159)
																																{
																																	num = 200;
																																	num3 = 60;
																																	menuOffY[2] = 30;
																																	menuOffY[3] = 30;
																																	menuOffY[4] = 30;
																																	menuState[4] = 2;
																																	menuOffY[5] = 70;
																																	bool flag160 = focusMenu == 2;
																																	if (flag160)
																																	{
																																		menuString[0] = "Your Journey Begins...";
																																		menuString[1] = "(The standard Terraria Experience)";
																																	}
																																	else
																																	{
																																		bool flag161 = focusMenu == 3;
																																		if (flag161)
																																		{
																																			menuString[0] = "Fortune & Glory, Kid.";
																																			menuString[1] = "(Far Greater Difficulty & Loot)";
																																		}
																																		else
																																		{
																																			bool flag162 = focusMenu == 4;
																																			if (flag162)
																																			{
																																				menuString[0] = "Only play if Expert Mode is easy for you.";
																																				menuString[1] = "(No unique loot, but the difficulty is in.)";
																																			}
																																			else
																																			{
																																				menuString[0] = Lang.menu[32];
																																			}
																																		}
																																	}
																																	menuClip[0] = true;
																																	menuClip[1] = true;
																																	menuString[2] = "Normal";
																																	menuString[3] = "Expert";
																																	menuString[4] = "Master";
																																	menuString[5] = "Back";
																																	num4 = 6;
																																	bool flag163 = selectedMenu == 2;
																																	if (flag163)
																																	{
																																		// Master sets both Procs.MasterModeStatus and
																																		// expertMode; Expert sets only expertMode, and
																																		// Normal clears both.
																																		Procs.MasterModeStatus = false;
																																		expertMode = false;
																																		PlaySound(10, -1, -1, 1, 1f, 0f);
																																		menuMode = 7;
																																	}
																																	else
																																	{
																																		bool flag164 = selectedMenu == 3;
																																		if (flag164)
																																		{
																																			Procs.MasterModeStatus = false;
																																			expertMode = true;
																																			PlaySound(10, -1, -1, 1, 1f, 0f);
																																			menuMode = 7;
																																		}
																																		else
																																		{
																																			bool flag165 = selectedMenu == 4;
																																			if (flag165)
																																			{
																																				Procs.MasterModeStatus = true;
																																				expertMode = true;
																																				PlaySound(10, -1, -1, 1, 1f, 0f);
																																				menuMode = 7;
																																			}
																																			else
																																			{
																																				bool flag166 = selectedMenu == 5;
																																				if (flag166)
																																				{
																																					PlaySound(11, -1, -1, 1, 1f, 0f);
																																					menuMode = 6;
																																				}
																																			}
																																		}
																																	}
																																	// clrInput runs on every frame of this screen, not
																																	// only when a choice is made.
																																	clrInput();
																																}
																																else
																																{
																																	// This is world naming (mode 7). The name is capped
																																	// at 27 characters, a leading space clears it, and
																																	// an empty name disables Accept. Cancel returns to
																																	// the difficulty screen.
																																	bool flag167 = menuMode == 7;
																																	if (flag167)
																																	{
																																		string newWorldName2 = newWorldName;
																																		newWorldName = GetInputText(newWorldName);
																																		bool flag168 = newWorldName.Length > 27;
																																		if (flag168)
																																		{
																																			newWorldName = newWorldName.Substring(0, 27);
																																		}
																																		bool flag169 = newWorldName2 != newWorldName;
																																		if (flag169)
																																		{
																																			PlaySound(12, -1, -1, 1, 1f, 0f);
																																		}
																																		menuString[0] = Lang.menu[48];
																																		menuHimes[2] = true;
																																		bool flag170 = newWorldName != "";
																																		if (flag170)
																																		{
																																			bool flag171 = newWorldName.Substring(0, 1) == " ";
																																			if (flag171)
																																			{
																																				newWorldName = "";
																																			}
																																			for (int num16 = 0; num16 < newWorldName.Length; num16++)
																																			{
																																				bool flag172 = newWorldName != " ";
																																				if (flag172)
																																				{
																																					menuHimes[2] = false;
																																				}
																																			}
																																		}
																																		textBlinkerCount++;
																																		bool flag173 = textBlinkerCount >= 20;
																																		if (flag173)
																																		{
																																			bool flag174 = textBlinkerState == 0;
																																			if (flag174)
																																			{
																																				textBlinkerState = 1;
																																			}
																																			else
																																			{
																																				textBlinkerState = 0;
																																			}
																																			textBlinkerCount = 0;
																																		}
																																		menuString[1] = newWorldName;
																																		bool flag175 = textBlinkerState == 1;
																																		if (flag175)
																																		{
																																			menuString[1] += "|";
																																			menuOffX[1] = 1;
																																		}
																																		else
																																		{
																																			menuString[1] += " ";
																																		}
																																		menuClip[0] = true;
																																		menuClip[1] = true;
																																		menuOffY[1] = -20;
																																		menuOffY[2] = 20;
																																		menuString[2] = Lang.menu[4];
																																		menuString[3] = Lang.menu[5];
																																		num4 = 4;
																																		bool flag176 = selectedMenu == 3;
																																		if (flag176)
																																		{
																																			PlaySound(11, -1, -1, 1, 1f, 0f);
																																			menuMode = -7;
																																		}
																																		bool flag177 = selectedMenu == 2 || (!menuHimes[2] && inputTextEnter);
																																		if (flag177)
																																		{
																																			// Accept stores the name and builds world metadata.
																																			// The world goes to cloud storage when
																																			// SocialAPI.Cloud exists and is enabled by default,
																																			// and it carries the current expertMode. World
																																			// generation then starts while mode 10 shows
																																			// statusText.
																																			menuMode = 10;
																																			worldName = newWorldName;
																																			ActiveWorldFileData = Terraria.IO.WorldFile.CreateMetadata(worldName, Terraria.Social.SocialAPI.Cloud != null && Terraria.Social.SocialAPI.Cloud.EnabledByDefault, expertMode);
																																			WorldGen.CreateNewWorld(null);
																																			Procs.AddLogEntry("Creating [" + worldName + "]...");
																																		}
																																	}
																																	else
																																	{
																																		// This is a paged world list (mode 8). Seven rows
																																		// show WorldList starting at menuSkip, row 7 is
																																		// Back, and all eight rows use 0.8 size.
																																		bool flag178 = menuMode == 8;
																																		if (flag178)
																																		{
																																			num = 180;
																																			num3 = 50;
																																			num4 = 8;
																																			menuOffY[7] += 30;
																																			for (int num17 = 0; num17 < num4; num17++)
																																			{
																																				menuItemScale2[num17] = 0.8f;
																																			}
																																			menuString[7] = Lang.menu[5];
																																			for (int num18 = 0; num18 < 7; num18++)
																																			{
																																				bool flag179 = num18 < WorldList.Count;
																																				if (flag179)
																																				{
																																					// Expert worlds are coloured with state 2.
																																					menuString[num18] = WorldList[num18 + menuSkip].Name;
																																					bool isExpertMode = WorldList[num18 + menuSkip].IsExpertMode;
																																					if (isExpertMode)
																																					{
																																						menuState[num18] = 2;
																																					}
																																				}
																																				else
																																				{
																																					menuString[num18] = null;
																																				}
																																			}
																																			// When more worlds lie past the page, row 6 becomes
																																			// a down arrow; when scrolled, row 0 becomes an up
																																			// arrow. The arrows are smaller, 8 px lower, and get
																																			// a wider hit box through menuWide for this frame.
																																			bool flag180 = WorldList.Count > 7 + menuSkip;
																																			if (flag180)
																																			{
																																				menuString[6] = "more";
																																				menuString[6] = "▼";
																																				menuItemScale2[6] = 0.6f;
																																				menuOffY[6] += 8;
																																				menuWide[6] = true;
																																			}
																																			bool flag181 = menuSkip > 0;
																																			if (flag181)
																																			{
																																				menuString[0] = "▲";
																																				menuItemScale2[0] = 0.6f;
																																				menuOffY[0] += 8;
																																				menuWide[0] = true;
																																			}
																																			// The arrows page by 5 and clamp. With 12 worlds the
																																			// largest start is 12 - 7 = 5, so a down click from
																																			// 0 goes to 5 and an up click from 5 goes back to 0.
																																			bool flag182 = selectedMenu == 0 && menuSkip > 0;
																																			if (flag182)
																																			{
																																				PlaySound(12, -1, -1, 1, 1f, 0f);
																																				menuSkip -= 5;
																																				bool flag183 = menuSkip < 0;
																																				if (flag183)
																																				{
																																					menuSkip = 0;
																																				}
																																			}
																																			else
																																			{
																																				bool flag184 = selectedMenu == 6 && menuSkip < WorldList.Count - 7;
																																				if (flag184)
																																				{
																																					PlaySound(12, -1, -1, 1, 1f, 0f);
																																					menuSkip += 5;
																																					bool flag185 = menuSkip >= WorldList.Count - 7;
																																					if (flag185)
																																					{
																																						menuSkip = WorldList.Count - 7;
																																					}
																																				}
																																				else
																																				{
																																					bool flag186 = selectedMenu == 7;
																																					if (flag186)
																																					{
																																						PlaySound(11, -1, -1, 1, 1f, 0f);
																																						menuMode = 6;
																																					}
																																					else
																																					{
																																						// Any other row picks a world by adding the scroll
																																						// offset, so row 3 with menuSkip 5 selects world 8.
																																						// The next screen is the delete confirmation.
																																						bool flag187 = selectedMenu >= 0;
																																						if (flag187)
																																						{
																																							selectedWorld = selectedMenu + menuSkip;
																																							PlaySound(10, -1, -1, 1, 1f, 0f);
																																							menuMode = 9;
																																						}
																																					}
																																				}
																																			}
																																		}
																																		else
																																		{
																																			// This confirms deleting WorldList[selectedWorld]
																																			// (mode 9). Row 1 calls EraseWorld, row 2 cancels,
																																			// and both lead to mode 6.
																																			bool flag188 = menuMode == 9;
																																			if (flag188)
																																			{
																																				menuString[0] = Lang.menu[46] + " " + WorldList[selectedWorld].Name + "?";
																																				menuClip[0] = true;
																																				menuString[1] = Lang.menu[104];
																																				menuString[2] = Lang.menu[105];
																																				num4 = 3;
																																				bool flag189 = selectedMenu == 1;
																																				if (flag189)
																																				{
																																					EraseWorld(selectedWorld);
																																					PlaySound(10, -1, -1, 1, 1f, 0f);
																																					menuMode = 6;
																																				}
																																				else
																																				{
																																					bool flag190 = selectedMenu == 2;
																																					if (flag190)
																																					{
																																						PlaySound(11, -1, -1, 1, 1f, 0f);
																																						menuMode = 6;
																																					}
																																				}
																																			}
																																			else
																																			{
																																				// This is video settings (mode 1111). Each row shows
																																				// the current value and changes it one frame after
																																				// the click. Row 0 toggles full screen, row 1 opens
																																				// resolution (111), row 2 the parallax slider (28),
																																				// and row 3 toggles terrariasFixedTiming. Rows 4 to
																																				// 6 cycle lighting mode, lighting threads and
																																				// qaStyle, row 7 toggles owBack, and row 8 saves and
																																				// returns to mode 11.
																																				bool flag191 = menuMode == 1111;
																																				if (flag191)
																																				{
																																					num = 210;
																																					num3 = 50;
																																					for (int num14 = 0; num14 < 8; num14++)
																																					{
																																						menuItemScale2[num14] = 0.8f;
																																					}
																																					menuOffY[8] = 10;
																																					num4 = 9;
																																					bool isFullScreen = graphics.IsFullScreen;
																																					if (isFullScreen)
																																					{
																																						menuString[0] = Lang.menu[49];
																																					}
																																					else
																																					{
																																						menuString[0] = Lang.menu[50];
																																					}
																																					// bgScroll is recomputed from caveParallax on every
																																					// frame of this screen. A caveParallax of 0.88 gives
																																					// round(0.12 × 500) = 60, the same number the
																																					// parallax slider edits.
																																					bgScroll = (int)Math.Round((double)((1f - caveParallax) * 500f));
																																					menuString[1] = Lang.menu[51];
																																					menuString[2] = Lang.menu[52];
																																					bool flag192 = terrariasFixedTiming;
																																					if (flag192)
																																					{
																																						menuString[3] = Lang.menu[53];
																																					}
																																					else
																																					{
																																						menuString[3] = Lang.menu[54];
																																					}
																																					bool flag193 = Lighting.lightMode == 0;
																																					if (flag193)
																																					{
																																						menuString[4] = Lang.menu[55];
																																					}
																																					else
																																					{
																																						bool flag194 = Lighting.lightMode == 1;
																																						if (flag194)
																																						{
																																							menuString[4] = Lang.menu[56];
																																						}
																																						else
																																						{
																																							bool flag195 = Lighting.lightMode == 2;
																																							if (flag195)
																																							{
																																								menuString[4] = Lang.menu[57];
																																							}
																																							else
																																							{
																																								bool flag196 = Lighting.lightMode == 3;
																																								if (flag196)
																																								{
																																									menuString[4] = Lang.menu[58];
																																								}
																																							}
																																						}
																																					}
																																					// A LightingThreads value of 0 has its own label;
																																					// any other value n is shown as n + 1.
																																					bool flag197 = Lighting.LightingThreads == 0;
																																					if (flag197)
																																					{
																																						menuString[5] = Lang.menu[116] + " " + Lang.menu[117];
																																					}
																																					else
																																					{
																																						menuString[5] = Lang.menu[116] + " " + (Lighting.LightingThreads + 1);
																																					}
																																					bool flag198 = qaStyle == 0;
																																					if (flag198)
																																					{
																																						menuString[6] = Lang.menu[59];
																																					}
																																					else
																																					{
																																						bool flag199 = qaStyle == 1;
																																						if (flag199)
																																						{
																																							menuString[6] = Lang.menu[60];
																																						}
																																						else
																																						{
																																							bool flag200 = qaStyle == 2;
																																							if (flag200)
																																							{
																																								menuString[6] = Lang.menu[61];
																																							}
																																							else
																																							{
																																								menuString[6] = Lang.menu[62];
																																							}
																																						}
																																					}
																																					bool flag201 = owBack;
																																					if (flag201)
																																					{
																																						menuString[7] = Lang.menu[100];
																																					}
																																					else
																																					{
																																						menuString[7] = Lang.menu[101];
																																					}
																																					bool flag202 = selectedMenu == 7;
																																					if (flag202)
																																					{
																																						PlaySound(12, -1, -1, 1, 1f, 0f);
																																						bool flag203 = owBack;
																																						if (flag203)
																																						{
																																							owBack = false;
																																						}
																																						else
																																						{
																																							owBack = true;
																																						}
																																					}
																																					menuString[8] = Lang.menu[5];
																																					bool flag204 = selectedMenu == 8;
																																					if (flag204)
																																					{
																																						PlaySound(11, -1, -1, 1, 1f, 0f);
																																						SaveSettings();
																																						menuMode = 11;
																																					}
																																					bool flag205 = selectedMenu == 6;
																																					if (flag205)
																																					{
																																						PlaySound(12, -1, -1, 1, 1f, 0f);
																																						// qaStyle cycles 0, 1, 2, 3 and wraps to 0.
																																						qaStyle++;
																																						bool flag206 = qaStyle > 3;
																																						if (flag206)
																																						{
																																							qaStyle = 0;
																																						}
																																					}
																																					bool flag207 = selectedMenu == 5;
																																					if (flag207)
																																					{
																																						PlaySound(12, -1, -1, 1, 1f, 0f);
																																						// Lighting threads cycle from 0 up to ProcessorCount
																																						// - 1 and wrap, so a 4-core machine goes 0, 1, 2, 3,
																																						// 0.
																																						Lighting.LightingThreads++;
																																						bool flag208 = Lighting.LightingThreads > Environment.ProcessorCount - 1;
																																						if (flag208)
																																						{
																																							Lighting.LightingThreads = 0;
																																						}
																																					}
																																					bool flag209 = selectedMenu == 4;
																																					if (flag209)
																																					{
																																						PlaySound(12, -1, -1, 1, 1f, 0f);
																																						// Lighting mode cycles 0 to 3, matching the four
																																						// labels above.
																																						Lighting.lightMode++;
																																						bool flag210 = Lighting.lightMode >= 4;
																																						if (flag210)
																																						{
																																							Lighting.lightMode = 0;
																																						}
																																					}
																																					bool flag211 = selectedMenu == 3;
																																					if (flag211)
																																					{
																																						PlaySound(12, -1, -1, 1, 1f, 0f);
																																						bool flag212 = terrariasFixedTiming;
																																						if (flag212)
																																						{
																																							terrariasFixedTiming = false;
																																						}
																																						else
																																						{
																																							terrariasFixedTiming = true;
																																						}
																																					}
																																					bool flag213 = selectedMenu == 2;
																																					if (flag213)
																																					{
																																						PlaySound(11, -1, -1, 1, 1f, 0f);
																																						menuMode = 28;
																																					}
																																					bool flag214 = selectedMenu == 1;
																																					if (flag214)
																																					{
																																						PlaySound(10, -1, -1, 1, 1f, 0f);
																																						menuMode = 111;
																																					}
																																					bool flag215 = selectedMenu == 0;
																																					if (flag215)
																																					{
																																						ToggleFullScreen();
																																					}
																																				}
																																				else
																																				{
																																					// This is the settings hub (mode 11). num6 is reused
																																					// as a row counter because this screen draws no
																																					// preview. Rows lead to general options (112), video
																																					// (1111), cursor colour (25), volume (26), controls
																																					// (27), map controls (272727) and language (1213).
																																					// Back saves settings and returns to the title
																																					// screen.
																																					bool flag216 = menuMode == 11;
																																					if (flag216)
																																					{
																																						num = 240;
																																						num3 = 30;
																																						num4 = 8;
																																						// The last row, Back, sits 8 px lower, and all rows
																																						// are drawn at 0.73 size.
																																						menuOffY[num4 - 1] = 8;
																																						for (int num14 = 0; num14 < num4; num14++)
																																						{
																																							menuItemScale2[num14] = 0.73f;
																																						}
																																						num6 = 0;
																																						menuString[num6] = Lang.menu[114];
																																						bool flag217 = selectedMenu == num6;
																																						if (flag217)
																																						{
																																							PlaySound(10, -1, -1, 1, 1f, 0f);
																																							menuMode = 112;
																																						}
																																						num6++;
																																						menuString[num6] = Lang.menu[63];
																																						bool flag218 = selectedMenu == num6;
																																						if (flag218)
																																						{
																																							PlaySound(10, -1, -1, 1, 1f, 0f);
																																							menuMode = 1111;
																																						}
																																						num6++;
																																						menuString[num6] = Lang.menu[64];
																																						bool flag219 = selectedMenu == num6;
																																						if (flag219)
																																						{
																																							PlaySound(10, -1, -1, 1, 1f, 0f);
																																							// The cursor colour picker edits selColor, so it
																																							// starts from the current mouseColor.
																																							selColor = mouseColor;
																																							menuMode = 25;
																																						}
																																						num6++;
																																						menuString[num6] = Lang.menu[65];
																																						bool flag220 = selectedMenu == num6;
																																						if (flag220)
																																						{
																																							PlaySound(11, -1, -1, 1, 1f, 0f);
																																							menuMode = 26;
																																						}
																																						num6++;
																																						menuString[num6] = Lang.menu[66];
																																						bool flag221 = selectedMenu == num6;
																																						if (flag221)
																																						{
																																							PlaySound(11, -1, -1, 1, 1f, 0f);
																																							menuMode = 27;
																																						}
																																						num6++;
																																						menuString[num6] = Lang.menu[115];
																																						bool flag222 = selectedMenu == num6;
																																						if (flag222)
																																						{
																																							PlaySound(11, -1, -1, 1, 1f, 0f);
																																							menuMode = 272727;
																																						}
																																						num6++;
																																						menuString[num6] = Lang.menu[103];
																																						bool flag223 = selectedMenu == num6;
																																						if (flag223)
																																						{
																																							PlaySound(10, -1, -1, 1, 1f, 0f);
																																							menuMode = 1213;
																																						}
																																						num6++;
																																						menuString[num6] = Lang.menu[5];
																																						bool flag224 = selectedMenu == num6;
																																						if (flag224)
																																						{
																																							PlaySound(11, -1, -1, 1, 1f, 0f);
																																							menuMode = 0;
																																							SaveSettings();
																																						}
																																					}
																																					else
																																					{
																																						// This is general options (mode 112), with num7
																																						// reused as a row counter. Each row toggles or
																																						// cycles one setting on click. Back returns to mode
																																						// 11 and does not save here; saving happens when
																																						// leaving mode 11.
																																						bool flag225 = menuMode == 112;
																																						if (flag225)
																																						{
																																							num = 220;
																																							num3 = 34;
																																							num4 = 10;
																																							menuOffY[num4 - 1] = 8;
																																							for (int num14 = 0; num14 < num4; num14++)
																																							{
																																								menuItemScale2[num14] = 0.73f;
																																							}
																																							num7 = 0;
																																							bool autoSaveOn = autoSave;
																																							if (autoSaveOn)
																																							{
																																								menuString[num7] = Lang.menu[67];
																																							}
																																							else
																																							{
																																								menuString[num7] = Lang.menu[68];
																																							}
																																							bool flag226 = selectedMenu == num7;
																																							if (flag226)
																																							{
																																								PlaySound(12, -1, -1, 1, 1f, 0f);
																																								bool autoSaveOn2 = autoSave;
																																								if (autoSaveOn2)
																																								{
																																									autoSave = false;
																																								}
																																								else
																																								{
																																									autoSave = true;
																																								}
																																							}
																																							num7++;
																																							bool flag227 = autoPause;
																																							if (flag227)
																																							{
																																								menuString[num7] = Lang.menu[69];
																																							}
																																							else
																																							{
																																								menuString[num7] = Lang.menu[70];
																																							}
																																							bool flag228 = selectedMenu == num7;
																																							if (flag228)
																																							{
																																								PlaySound(12, -1, -1, 1, 1f, 0f);
																																								bool flag229 = autoPause;
																																								if (flag229)
																																								{
																																									autoPause = false;
																																								}
																																								else
																																								{
																																									autoPause = true;
																																								}
																																							}
																																							num7++;
																																							bool flag230 = showItemText;
																																							if (flag230)
																																							{
																																								menuString[num7] = Lang.menu[71];
																																							}
																																							else
																																							{
																																								menuString[num7] = Lang.menu[72];
																																							}
																																							bool flag231 = selectedMenu == num7;
																																							if (flag231)
																																							{
																																								PlaySound(12, -1, -1, 1, 1f, 0f);
																																								bool flag232 = showItemText;
																																								if (flag232)
																																								{
																																									showItemText = false;
																																								}
																																								else
																																								{
																																									showItemText = true;
																																								}
																																							}
																																							num7++;
																																							bool flag233 = mapEnabled;
																																							if (flag233)
																																							{
																																								menuString[num7] = Lang.menu[112];
																																							}
																																							else
																																							{
																																								menuString[num7] = Lang.menu[113];
																																							}
																																							bool flag234 = selectedMenu == num7;
																																							if (flag234)
																																							{
																																								PlaySound(12, -1, -1, 1, 1f, 0f);
																																								bool flag235 = mapEnabled;
																																								if (flag235)
																																								{
																																									mapEnabled = false;
																																								}
																																								else
																																								{
																																									mapEnabled = true;
																																								}
																																							}
																																							num7++;
																																							menuString[num7] = (cSmartToggle ? Lang.menu[121] : Lang.menu[122]);
																																							bool flag236 = selectedMenu == num7;
																																							if (flag236)
																																							{
																																								PlaySound(12, -1, -1, 1, 1f, 0f);
																																								cSmartToggle = !cSmartToggle;
																																							}
																																							num7++;
																																							// invasionProgressMode cycles 0, 1, 2, and its label
																																							// is Lang.menu[124 + mode].
																																							menuString[num7] = Lang.menu[123] + " " + Lang.menu[124 + invasionProgressMode];
																																							bool flag237 = selectedMenu == num7;
																																							if (flag237)
																																							{
																																								PlaySound(12, -1, -1, 1, 1f, 0f);
																																								invasionProgressMode++;
																																								bool flag238 = invasionProgressMode >= 3;
																																								if (flag238)
																																								{
																																									invasionProgressMode = 0;
																																								}
																																							}
																																							num7++;
																																							menuString[num7] = (placementPreview ? Lang.menu[128] : Lang.menu[129]);
																																							bool flag239 = selectedMenu == num7;
																																							if (flag239)
																																							{
																																								PlaySound(12, -1, -1, 1, 1f, 0f);
																																								placementPreview = !placementPreview;
																																							}
																																							num7++;
																																							menuString[num7] = (ChildSafety.Disabled ? Lang.menu[132] : Lang.menu[133]);
																																							bool flag240 = selectedMenu == num7;
																																							if (flag240)
																																							{
																																								PlaySound(12, -1, -1, 1, 1f, 0f);
																																								ChildSafety.Disabled = !ChildSafety.Disabled;
																																							}
																																							num7++;
																																							menuString[num7] = (ItemSlot.Options.HighlightNewItems ? Lang.inter[117] : Lang.inter[116]);
																																							bool flag241 = selectedMenu == num7;
																																							if (flag241)
																																							{
																																								PlaySound(12, -1, -1, 1, 1f, 0f);
																																								ItemSlot.Options.HighlightNewItems = !ItemSlot.Options.HighlightNewItems;
																																							}
																																							num7++;
																																							menuString[num7] = Lang.menu[5];
																																							bool flag242 = selectedMenu == num7;
																																							if (flag242)
																																							{
																																								menuMode = 11;
																																								PlaySound(11, -1, -1, 1, 1f, 0f);
																																							}
																																						}
																																						else
																																						{
																																							// This is resolution (mode 111). Row 1 shows the
																																							// pending size, for example 1280x720, which only
																																							// takes effect through Apply on row 2.
																																							bool flag243 = menuMode == 111;
																																							if (flag243)
																																							{
																																								num = 240;
																																								num3 = 60;
																																								num4 = 4;
																																								menuString[0] = Lang.menu[73];
																																								menuString[1] = PendingResolutionWidth + "x" + PendingResolutionHeight;
																																								menuString[2] = Lang.menu[74];
																																								menuString[3] = Lang.menu[5];
																																								menuClip[0] = true;
																																								menuOffY[1] = 20;
																																								menuOffY[2] = 140;
																																								menuOffY[3] = 140;
																																								bool flag244 = selectedMenu == 1;
																																								if (flag244)
																																								{
																																									PlaySound(12, -1, -1, 1, 1f, 0f);
																																									// Row 1 finds the pending size in the display mode
																																									// table and moves to the next entry, wrapping. With
																																									// modes 800x600, 1280x720 and 1920x1080, 1280x720
																																									// steps to 1920x1080, which steps back to 800x600. A
																																									// size not in the table leaves the index at 0 and
																																									// steps to the second entry.
																																									int defaultResolution = 0;
																																									int num20;
																																									for (num20 = 0; num20 < Main.numDisplayModes; num20++)
																																									{
																																										bool flag245 = displayWidth[num20] == PendingResolutionWidth && displayHeight[num20] == PendingResolutionHeight;
																																										if (flag245)
																																										{
																																											defaultResolution = num20;
																																											break;
																																										}
																																									}
																																									defaultResolution = (defaultResolution + 1) % Main.numDisplayModes;
																																									PendingResolutionWidth = displayWidth[defaultResolution];
																																									PendingResolutionHeight = displayHeight[defaultResolution];
																																								}
																																								bool flag246 = selectedMenu == 2;
																																								if (flag246)
																																								{
																																									// Apply calls SetResolution only in full screen; in
																																									// a window the pending size is kept and nothing is
																																									// applied here.
																																									bool isFullScreen = graphics.IsFullScreen;
																																									if (isFullScreen)
																																									{
																																										SetResolution(PendingResolutionWidth, PendingResolutionHeight);
																																									}
																																									PlaySound(11, -1, -1, 1, 1f, 0f);
																																									menuMode = 1111;
																																								}
																																								bool flag247 = selectedMenu == 3;
																																								if (flag247)
																																								{
																																									// Back discards the pending size by reloading the
																																									// preferred back buffer size.
																																									PendingResolutionWidth = graphics.PreferredBackBufferWidth;
																																									PendingResolutionHeight = graphics.PreferredBackBufferHeight;
																																									menuMode = 1111;
																																									PlaySound(11, -1, -1, 1, 1f, 0f);
																																								}
																																							}
																																							else
																																							{
																																								// This is the cursor colour picker (mode 25).
																																								// selColor is copied into mouseColor every frame, so
																																								// the cursor changes while dragging. Back returns to
																																								// settings.
																																								bool flag248 = menuMode == 25;
																																								if (flag248)
																																								{
																																									control = true;
																																									num8 = 370;
																																									num = 240;
																																									num3 = 60;
																																									mouseColor = selColor;
																																									num4 = 3;
																																									menuString[0] = "";
																																									menuString[1] = Lang.menu[64];
																																									menuClip[1] = true;
																																									menuOffY[2] = 170;
																																									menuOffY[1] = 20;
																																									menuString[2] = Lang.menu[5];
																																									bool flag249 = selectedMenu == 2;
																																									if (flag249)
																																									{
																																										menuMode = 11;
																																										PlaySound(11, -1, -1, 1, 1f, 0f);
																																									}
																																								}
																																								else
																																								{
																																									// This is volume (mode 26). num8 stays 0 here, so
																																									// the labels drawn by the control2 block sit at y 0,
																																									// 30 and 60, and the bars at 15, 45 and 75.
																																									bool flag250 = menuMode == 26;
																																									if (flag250)
																																									{
																																										control2 = true;
																																										num = 240;
																																										num3 = 60;
																																										num4 = 3;
																																										menuString[0] = "";
																																										menuString[1] = Lang.menu[65];
																																										menuClip[1] = true;
																																										menuOffY[2] = 170;
																																										menuOffY[1] = 20;
																																										menuString[2] = Lang.menu[5];
																																										bool flag251 = selectedMenu == 2;
																																										if (flag251)
																																										{
																																											menuMode = 11;
																																											PlaySound(11, -1, -1, 1, 1f, 0f);
																																										}
																																									}
																																									else
																																									{
																																										// This is the parallax slider (mode 28).
																																										// caveParallax is rebuilt from bgScroll every frame,
																																										// so bgScroll 60 gives 1 - 60/500 = 0.88. Back
																																										// returns to video settings.
																																										bool flag252 = menuMode == 28;
																																										if (flag252)
																																										{
																																											caveParallax = 1f - (float)bgScroll / 500f;
																																											control3 = true;
																																											num = 240;
																																											num3 = 60;
																																											num4 = 3;
																																											menuString[0] = "";
																																											menuString[1] = Lang.menu[52];
																																											menuClip[1] = true;
																																											menuOffY[2] = 170;
																																											menuOffY[1] = 20;
																																											menuString[2] = Lang.menu[5];
																																											bool flag253 = selectedMenu == 2;
																																											if (flag253)
																																											{
																																												menuMode = 1111;
																																												PlaySound(11, -1, -1, 1, 1f, 0f);
																																											}
																																										}
																																										else
																																										{
																																											// This is map key bindings (mode 272727). Rows 0 to
																																											// 5 show each binding, with "_" in place of the one
																																											// waiting for a key. A click on one of them makes it
																																											// pending through setKey, row 6 restores the default
																																											// key names and row 7 goes back.
																																											bool flag254 = menuMode == 272727;
																																											if (flag254)
																																											{
																																												num = 200;
																																												num3 = 30;
																																												num4 = 14;
																																												string[] array2 = new string[12];
																																												array2[0] = cMapStyle;
																																												array2[1] = cMapFull;
																																												array2[2] = cMapZoomIn;
																																												array2[3] = cMapZoomOut;
																																												array2[4] = cMapAlphaUp;
																																												array2[5] = cMapAlphaDown;
																																												bool flag255 = setKey >= 0;
																																												if (flag255)
																																												{
																																													array2[setKey] = "_";
																																												}
																																												menuString[0] = Lang.menu[106] + array2[0];
																																												menuString[1] = Lang.menu[107] + array2[1];
																																												menuString[2] = Lang.menu[108] + array2[2];
																																												menuString[3] = Lang.menu[109] + array2[3];
																																												menuString[4] = Lang.menu[110] + array2[4];
																																												menuString[5] = Lang.menu[111] + array2[5];
																																												for (int num21 = 0; num21 < 6; num21++)
																																												{
																																													// The six binding rows are left-aligned 140 px left
																																													// of centre at 0.55 size.
																																													menuWide2[num21] = true;
																																													menuItemScale2[num21] = 0.55f;
																																													menuOffX[num21] = -140;
																																												}
																																												menuItemScale2[6] = 0.8f;
																																												menuItemScale2[6] = 0.8f;
																																												menuOffY[6] = 6;
																																												menuString[6] = Lang.menu[86];
																																												menuOffY[7] = 25;
																																												menuString[7] = Lang.menu[5];
																																												bool flag256 = selectedMenu == 7;
																																												if (flag256)
																																												{
																																													menuMode = 11;
																																													PlaySound(11, -1, -1, 1, 1f, 0f);
																																												}
																																												else
																																												{
																																													bool flag257 = selectedMenu == 6;
																																													if (flag257)
																																													{
																																														cMapStyle = "Tab";
																																														cMapFull = "M";
																																														cMapZoomIn = "Add";
																																														cMapZoomOut = "Subtract";
																																														cMapAlphaUp = "PageUp";
																																														cMapAlphaDown = "PageDown";
																																														// Restoring defaults also cancels any binding that
																																														// was waiting for a key.
																																														setKey = -1;
																																														PlaySound(11, -1, -1, 1, 1f, 0f);
																																													}
																																													else
																																													{
																																														bool flag258 = selectedMenu >= 0;
																																														if (flag258)
																																														{
																																															setKey = selectedMenu;
																																														}
																																													}
																																												}
																																												// While a binding is pending, the first key reported
																																												// by keyState is stored under its Keys name, and
																																												// setKey returns to -1. With no key pressed, or a
																																												// key named None, the binding stays pending across
																																												// frames.
																																												bool flag259 = setKey >= 0;
																																												if (flag259)
																																												{
																																													Keys[] pressedKeys = keyState.GetPressedKeys();
																																													bool flag260 = pressedKeys.Length != 0;
																																													if (flag260)
																																													{
																																														string text3 = string.Concat(pressedKeys[0]);
																																														bool flag261 = text3 != "None";
																																														if (flag261)
																																														{
																																															bool flag262 = setKey == 0;
																																															if (flag262)
																																															{
																																																cMapStyle = text3;
																																															}
																																															bool flag263 = setKey == 1;
																																															if (flag263)
																																															{
																																																cMapFull = text3;
																																															}
																																															bool flag264 = setKey == 2;
																																															if (flag264)
																																															{
																																																cMapZoomIn = text3;
																																															}
																																															bool flag265 = setKey == 3;
																																															if (flag265)
																																															{
																																																cMapZoomOut = text3;
																																															}
																																															bool flag266 = setKey == 4;
																																															if (flag266)
																																															{
																																																cMapAlphaUp = text3;
																																															}
																																															bool flag267 = setKey == 5;
																																															if (flag267)
																																															{
																																																cMapAlphaDown = text3;
																																															}
																																															setKey = -1;
																																														}
																																													}
																																												}
																																											}
																																											else
																																											{
																																												// This is game key bindings (mode 27), using the
																																												// same scheme for fourteen bindings left-aligned 80
																																												// px left of centre at 0.45 size. Row 14 calls
																																												// ResetKeyBindings and row 15 goes back. setKey
																																												// indexes array3 and the assignment list below in
																																												// the same order.
																																												bool flag268 = menuMode == 27;
																																												if (flag268)
																																												{
																																													num = 176;
																																													num3 = 30;
																																													num4 = 16;
																																													string[] array3 = new string[]
																																													{
																																														cUp,
																																														cDown,
																																														cLeft,
																																														cRight,
																																														cJump,
																																														cThrowItem,
																																														cInv,
																																														cHeal,
																																														cMana,
																																														cBuff,
																																														cHook,
																																														cTorch,
																																														cSmart,
																																														cMount
																																													};
																																													bool flag269 = setKey >= 0;
																																													if (flag269)
																																													{
																																														// The pending binding is shown as "_" until a key
																																														// arrives.
																																														array3[setKey] = "_";
																																													}
																																													menuString[0] = Lang.menu[74] + array3[0];
																																													menuString[1] = Lang.menu[75] + array3[1];
																																													menuString[2] = Lang.menu[76] + array3[2];
																																													menuString[3] = Lang.menu[77] + array3[3];
																																													menuString[4] = Lang.menu[78] + array3[4];
																																													menuString[5] = Lang.menu[79] + array3[5];
																																													menuString[6] = Lang.menu[80] + array3[6];
																																													menuString[7] = Lang.menu[81] + array3[7];
																																													menuString[8] = Lang.menu[82] + array3[8];
																																													menuString[9] = Lang.menu[83] + array3[9];
																																													menuString[10] = Lang.menu[84] + array3[10];
																																													menuString[11] = Lang.menu[85] + array3[11];
																																													menuString[12] = Lang.menu[95] + array3[12];
																																													menuString[13] = Lang.menu[96] + array3[13];
																																													for (int num22 = 0; num22 < 14; num22++)
																																													{
																																														menuWide2[num22] = true;
																																														menuItemScale2[num22] = 0.45f;
																																														menuOffX[num22] = -80;
																																													}
																																													menuItemScale2[14] = 0.8f;
																																													menuOffY[14] = 6;
																																													menuString[14] = Lang.menu[86];
																																													menuItemScale2[15] = 0.8f;
																																													menuOffY[15] = 25;
																																													menuString[15] = Lang.menu[5];
																																													bool flag270 = selectedMenu == 15;
																																													if (flag270)
																																													{
																																														menuMode = 11;
																																														PlaySound(11, -1, -1, 1, 1f, 0f);
																																													}
																																													else
																																													{
																																														bool flag271 = selectedMenu == 14;
																																														if (flag271)
																																														{
																																															ResetKeyBindings();
																																															setKey = -1;
																																															PlaySound(11, -1, -1, 1, 1f, 0f);
																																														}
																																														else
																																														{
																																															bool flag272 = selectedMenu >= 0;
																																															if (flag272)
																																															{
																																																setKey = selectedMenu;
																																															}
																																														}
																																													}
																																													bool flag273 = setKey >= 0;
																																													if (flag273)
																																													{
																																														Keys[] pressedKeys2 = keyState.GetPressedKeys();
																																														bool flag274 = pressedKeys2.Length != 0;
																																														if (flag274)
																																														{
																																															string text3 = string.Concat(pressedKeys2[0]);
																																															bool flag275 = text3 != "None";
																																															if (flag275)
																																															{
																																																bool flag276 = setKey == 0;
																																																if (flag276)
																																																{
																																																	cUp = text3;
																																																}
																																																bool flag277 = setKey == 1;
																																																if (flag277)
																																																{
																																																	cDown = text3;
																																																}
																																																bool flag278 = setKey == 2;
																																																if (flag278)
																																																{
																																																	cLeft = text3;
																																																}
																																																bool flag279 = setKey == 3;
																																																if (flag279)
																																																{
																																																	cRight = text3;
																																																}
																																																bool flag280 = setKey == 4;
																																																if (flag280)
																																																{
																																																	cJump = text3;
																																																}
																																																bool flag281 = setKey == 5;
																																																if (flag281)
																																																{
																																																	cThrowItem = text3;
																																																}
																																																bool flag282 = setKey == 6;
																																																if (flag282)
																																																{
																																																	cInv = text3;
																																																}
																																																bool flag283 = setKey == 7;
																																																if (flag283)
																																																{
																																																	cHeal = text3;
																																																}
																																																bool flag284 = setKey == 8;
																																																if (flag284)
																																																{
																																																	cMana = text3;
																																																}
																																																bool flag285 = setKey == 9;
																																																if (flag285)
																																																{
																																																	cBuff = text3;
																																																}
																																																bool flag286 = setKey == 10;
																																																if (flag286)
																																																{
																																																	cHook = text3;
																																																}
																																																bool flag287 = setKey == 11;
																																																if (flag287)
																																																{
																																																	cTorch = text3;
																																																}
																																																bool flag288 = setKey == 12;
																																																if (flag288)
																																																{
																																																	cSmart = text3;
																																																}
																																																bool flag289 = setKey == 13;
																																																if (flag289)
																																																{
																																																	cMount = text3;
																																																}
																																																// Any accepted key ends the wait, so one key press
																																																// sets exactly one binding.
																																																setKey = -1;
																																															}
																																														}
																																													}
																																												}
																																												else
																																												{
																																													// This is the multiplayer choice (mode 12). num23 is
																																													// 1 when SocialAPI.Network exists; that inserts a
																																													// row 1 opening the friends join interface and moves
																																													// Host and Back down by one. Without the network
																																													// layer, row 1's text is overwritten and Host sits
																																													// at row 1.
																																													bool flag290 = menuMode == 12;
																																													if (flag290)
																																													{
																																														int num23 = 0;
																																														bool flag291 = Terraria.Social.SocialAPI.Network != null;
																																														if (flag291)
																																														{
																																															num23 = 1;
																																														}
																																														// menuServer is cleared on every frame here and set
																																														// only by the Host choice.
																																														menuServer = false;
																																														menuString[0] = Lang.menu[Terraria.Social.SocialAPI.Network != null ? 146 : 87];
																																														menuString[1] = Lang.menu[145];
																																														menuString[1 + num23] = Lang.menu[88];
																																														menuString[2 + num23] = Lang.menu[5];
																																														bool flag292 = selectedMenu == 0;
																																														if (flag292)
																																														{
																																															LoadPlayers();
																																															menuMultiplayer = true;
																																															PlaySound(10, -1, -1, 1, 1f, 0f);
																																															menuMode = 1;
																																														}
																																														else
																																														{
																																															// Host is tested before the friends row, so when
																																															// num23 is 0 a click on row 1 always hosts and the
																																															// friends branch is not reached.
																																															bool flag293 = selectedMenu == 1 + num23;
																																															if (flag293)
																																															{
																																																LoadPlayers();
																																																PlaySound(10, -1, -1, 1, 1f, 0f);
																																																menuMode = 1;
																																																menuMultiplayer = true;
																																																menuServer = true;
																																															}
																																															else
																																															{
																																																bool flag294 = selectedMenu == 1;
																																																if (flag294)
																																																{
																																																	PlaySound(10, -1, -1, 1, 1f, 0f);
																																																	Terraria.Social.SocialAPI.Friends.OpenJoinInterface();
																																																}
																																																else
																																																{
																																																	bool flag295 = selectedMenu == 2 + num23;
																																																	if (flag295)
																																																	{
																																																		PlaySound(11, -1, -1, 1, 1f, 0f);
																																																		menuMode = 0;
																																																	}
																																																}
																																															}
																																														}
																																														// Row count follows num23: three rows normally, four
																																														// with the network layer.
																																														num4 = 3 + num23;
																																													}
																																													else
																																													{
																																														// This is server address entry (mode 13). Accept
																																														// (row 9) or Enter with a non-empty address goes on
																																														// to the port screen (131), Back goes to the
																																														// character list, and a recent entry connects at
																																														// once.
																																														bool flag296 = menuMode == 13;
																																														if (flag296)
																																														{
																																															string getIP = this.getIP;
																																															this.getIP = GetInputText(this.getIP);
																																															bool flag297 = getIP != this.getIP;
																																															if (flag297)
																																															{
																																																PlaySound(12, -1, -1, 1, 1f, 0f);
																																															}
																																															menuString[0] = Lang.menu[89];
																																															// Accept sits on row 9 here, so menuHimes[9] is the
																																															// flag that disables it while the address is empty.
																																															menuHimes[9] = true;
																																															bool flag298 = this.getIP != "";
																																															if (flag298)
																																															{
																																																bool flag299 = this.getIP.Substring(0, 1) == " ";
																																																if (flag299)
																																																{
																																																	this.getIP = "";
																																																}
																																																for (int num16 = 0; num16 < this.getIP.Length; num16++)
																																																{
																																																	bool flag300 = this.getIP != " ";
																																																	if (flag300)
																																																	{
																																																		menuHimes[9] = false;
																																																	}
																																																}
																																															}
																																															textBlinkerCount++;
																																															bool flag301 = textBlinkerCount >= 20;
																																															if (flag301)
																																															{
																																																bool flag302 = textBlinkerState == 0;
																																																if (flag302)
																																																{
																																																	textBlinkerState = 1;
																																																}
																																																else
																																																{
																																																	textBlinkerState = 0;
																																																}
																																																textBlinkerCount = 0;
																																															}
																																															menuString[1] = this.getIP;
																																															bool flag303 = textBlinkerState == 1;
																																															if (flag303)
																																															{
																																																menuString[1] += "|";
																																																menuOffX[1] = 1;
																																															}
																																															else
																																															{
																																																menuString[1] += " ";
																																															}
																																															menuClip[0] = true;
																																															menuClip[1] = true;
																																															menuOffY[9] = 44;
																																															menuOffY[10] = 64;
																																															menuString[9] = Lang.menu[4];
																																															menuString[10] = Lang.menu[5];
																																															num4 = 11;
																																															num = 180;
																																															num3 = 30;
																																															menuOffY[1] = 30;
																																															// Rows 2 to 8 map to recent slots 0 to 6. A slot
																																															// with a world name reads "world (ip:port)"; an
																																															// empty slot is a clipped blank row, so it cannot be
																																															// clicked.
																																															for (int num17 = 2; num17 < 9; num17++)
																																															{
																																																int num24 = num17 - 2;
																																																bool flag304 = recentWorld[num24] != null && recentWorld[num24] != "";
																																																if (flag304)
																																																{
																																																	menuString[num17] = string.Concat(new object[]
																																																	{
																																																		recentWorld[num24],
																																																		" (",
																																																		recentIP[num24],
																																																		":",
																																																		recentPort[num24],
																																																		")"
																																																	});
																																																}
																																																else
																																																{
																																																	menuString[num17] = "";
																																																	menuClip[num17] = true;
																																																}
																																																menuItemScale2[num17] = 0.6f;
																																																menuOffY[num17] = 40;
																																															}
																																															// A recent entry copies its port and address and
																																															// connects only if SetRemoteIP accepts the address;
																																															// otherwise the screen stays. autoPass is cleared so
																																															// a later password screen waits for input.
																																															bool flag305 = selectedMenu >= 2 && selectedMenu < 9;
																																															if (flag305)
																																															{
																																																autoPass = false;
																																																int num25 = selectedMenu - 2;
																																																Netplay.ListenPort = recentPort[num25];
																																																this.getIP = recentIP[num25];
																																																bool flag306 = Netplay.SetRemoteIP(this.getIP);
																																																if (flag306)
																																																{
																																																	menuMode = 10;
																																																	Netplay.StartTcpClient();
																																																}
																																															}
																																															bool flag307 = selectedMenu == 10;
																																															if (flag307)
																																															{
																																																PlaySound(11, -1, -1, 1, 1f, 0f);
																																																menuMode = 1;
																																															}
																																															bool flag308 = selectedMenu == 9 || (!menuHimes[9] && inputTextEnter);
																																															if (flag308)
																																															{
																																																PlaySound(12, -1, -1, 1, 1f, 0f);
																																																menuMode = 131;
																																																clrInput();
																																															}
																																														}
																																														else
																																														{
																																															// This is port entry (mode 131). The text must parse
																																															// as an integer from 1 to 65535 to enable Accept:
																																															// "7777" and "25565" pass, "0" and "70000" fail the
																																															// range. Text like "abc", or a number too big for an
																																															// int, throws and is caught, so Accept stays
																																															// disabled.
																																															bool flag309 = menuMode == 131;
																																															if (flag309)
																																															{
																																																// num26 starts at 7777 and takes the parsed value,
																																																// which Accept copies into Netplay.ListenPort.
																																																int num26 = 7777;
																																																string getPort = this.getPort;
																																																this.getPort = GetInputText(this.getPort);
																																																bool flag310 = getPort != this.getPort;
																																																if (flag310)
																																																{
																																																	PlaySound(12, -1, -1, 1, 1f, 0f);
																																																}
																																																menuString[0] = Lang.menu[90];
																																																menuHimes[2] = true;
																																																bool flag311 = this.getPort != "";
																																																if (flag311)
																																																{
																																																	bool flag312 = false;
																																																	try
																																																	{
																																																		num26 = Convert.ToInt32(this.getPort);
																																																		bool flag313 = num26 > 0 && num26 <= 65535;
																																																		if (flag313)
																																																		{
																																																			flag312 = true;
																																																		}
																																																	}
																																																	catch
																																																	{
																																																	}
																																																	bool flag314 = flag312;
																																																	if (flag314)
																																																	{
																																																		menuHimes[2] = false;
																																																	}
																																																}
																																																textBlinkerCount++;
																																																bool flag315 = textBlinkerCount >= 20;
																																																if (flag315)
																																																{
																																																	bool flag316 = textBlinkerState == 0;
																																																	if (flag316)
																																																	{
																																																		textBlinkerState = 1;
																																																	}
																																																	else
																																																	{
																																																		textBlinkerState = 0;
																																																	}
																																																	textBlinkerCount = 0;
																																																}
																																																menuString[1] = this.getPort;
																																																bool flag317 = textBlinkerState == 1;
																																																if (flag317)
																																																{
																																																	menuString[1] += "|";
																																																	menuOffX[1] = 1;
																																																}
																																																else
																																																{
																																																	menuString[1] += " ";
																																																}
																																																menuClip[0] = true;
																																																menuClip[1] = true;
																																																menuOffY[1] = -20;
																																																menuOffY[2] = 20;
																																																menuString[2] = Lang.menu[4];
																																																menuString[3] = Lang.menu[5];
																																																num4 = 4;
																																																bool flag318 = selectedMenu == 3;
																																																if (flag318)
																																																{
																																																	PlaySound(11, -1, -1, 1, 1f, 0f);
																																																	menuMode = 1;
																																																}
																																																// Accept connects with the address typed on the
																																																// previous screen. If SetRemoteIP rejects it, the
																																																// screen stays; Cancel goes to the character list.
																																																bool flag319 = selectedMenu == 2 || (!menuHimes[2] && inputTextEnter);
																																																if (flag319)
																																																{
																																																	Netplay.ListenPort = num26;
																																																	autoPass = false;
																																																	bool flag320 = Netplay.SetRemoteIP(this.getIP);
																																																	if (flag320)
																																																	{
																																																		menuMode = 10;
																																																		Netplay.StartTcpClient();
																																																	}
																																																}
																																															}
																																															else
																																															{
																																																// This is world size (mode 29). Rows 1 to 3 set the
																																																// tile dimensions 4200x1200, 6400x1800 or 8400x2400,
																																																// then clear input, call WorldGen.setWorldSize and
																																																// move to world difficulty (-7). Row 4 goes back to
																																																// mode 6.
																																																bool flag321 = menuMode == 29;
																																																if (flag321)
																																																{
																																																	num = 200;
																																																	num3 = 60;
																																																	menuOffY[1] = 30;
																																																	menuOffY[2] = 30;
																																																	menuOffY[3] = 30;
																																																	menuOffY[4] = 70;
																																																	menuString[0] = Lang.menu[91];
																																																	menuClip[0] = true;
																																																	menuString[1] = Lang.menu[92];
																																																	menuString[2] = Lang.menu[93];
																																																	menuString[3] = Lang.menu[94];
																																																	menuString[4] = Lang.menu[5];
																																																	num4 = 5;
																																																	bool flag322 = selectedMenu == 4;
																																																	if (flag322)
																																																	{
																																																		menuMode = 6;
																																																		PlaySound(11, -1, -1, 1, 1f, 0f);
																																																	}
																																																	else
																																																	{
																																																		// Row 0 is a clipped header, so only rows 1 to 3
																																																		// reach here, and anything other than 1 or 2 means
																																																		// the largest size.
																																																		bool flag323 = selectedMenu > 0;
																																																		if (flag323)
																																																		{
																																																			bool flag324 = selectedMenu == 1;
																																																			if (flag324)
																																																			{
																																																				maxTilesX = 4200;
																																																				maxTilesY = 1200;
																																																			}
																																																			else
																																																			{
																																																				bool flag325 = selectedMenu == 2;
																																																				if (flag325)
																																																				{
																																																					maxTilesX = 6400;
																																																					maxTilesY = 1800;
																																																				}
																																																				else
																																																				{
																																																					maxTilesX = 8400;
																																																					maxTilesY = 2400;
																																																				}
																																																			}
																																																			clrInput();
																																																			menuMode = -7;
																																																			PlaySound(10, -1, -1, 1, 1f, 0f);
																																																			WorldGen.setWorldSize();
																																																		}
																																																	}
																																																}
																																															}
																																														}
																																													}
																																												}
																																											}
																																										}
																																									}
																																								}
																																							}
																																						}
																																					}
																																				}
																																			}
																																		}
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Mode 888 hands drawing to MenuUI. No branch above fills rows for 888, so num4 stays
			// 0 and this method lists nothing of its own.
			bool flag326 = menuMode == 888;
			if (flag326)
			{
				MenuUI.Draw(spriteBatch, gameTime);
			}
			// When any branch changed menuMode, this frame lists no rows because num4 is reset to
			// 0. The scroll offset and every hover size are also reset, and blockMouse is set.
			bool flag327 = menuMode != num5;
			if (flag327)
			{
				blockMouse = true;
				menuSkip = 0;
				num4 = 0;
				for (int num17 = 0; num17 < maxMenuItems; num17++)
				{
					menuItemScale[num17] = 0.8f;
				}
			}
			// blockMouse is set whenever the left button is up; the colour picker below clears it
			// in that same case. So a press already held when a picker appears cannot grab a
			// slider, but a fresh press can.
			bool flag328 = !mouseLeft;
			if (flag328)
			{
				blockMouse = true;
			}
			// num27 keeps last frame's hovered row for the highlight and the hover sound. The
			// three selection values are cleared here and rebuilt by the loop below, after the
			// branches above have used the old ones.
			int num27 = focusMenu;
			selectedMenu = -1;
			selectedMenu2 = -1;
			focusMenu = -1;
			for (int j = 0; j < num4; j++)
			{
				// Null rows are skipped entirely, neither drawn nor hit-tested; an empty string is
				// still drawn and tested.
				bool flag329 = menuString[j] != null;
				if (flag329)
				{
					// Outside picker screens, the slider grab is cleared and the three bars are
					// set to -1, which makes the picker reseed from selColor the next time it
					// appears.
					bool flag330 = !control;
					if (flag330)
					{
						grabColorSlider = 0;
						hBar = -1f;
						sBar = -1f;
						lBar = -1f;
					}
					bool flag331 = control;
					if (flag331)
					{
						bool flag332 = !mouseLeft;
						if (flag332)
						{
							grabColorSlider = 0;
							blockMouse = false;
						}
						int num28 = num8;
						// The picker is centred on the hue texture. Its three bars sit at num8,
						// num8 + 26 and num8 + 52, and the saturation and lightness bars are
						// painted with 167 + 1 colour steps.
						int num29 = screenWidth / 2 - hueTexture.Width / 2;
						int num30 = 167;
						Vector3 vector = rgbToHsl(selColor);
						float hue = vector.X;
						float sat = vector.Y;
						float light = vector.Z;
						// With the -1 sentinel, the bars take the HSL values of selColor.
						// Afterwards the bars are the source and selColor is rebuilt from them, so
						// the bar values are not recomputed from the RGB colour on later frames.
						bool flag333 = hBar == -1f || sBar == -1f || lBar == -1f;
						if (flag333)
						{
							hBar = hue;
							sBar = sat;
							lBar = light;
						}
						else
						{
							hue = hBar;
							sat = sBar;
							light = lBar;
						}
						spriteBatch.Draw(hueTexture, new Vector2((float)num29, (float)num28), Color.White);
						// The knob sits at the bar's fraction of the hue texture width minus 2,
						// centred on its own width.
						spriteBatch.Draw(colorSliderTexture, new Vector2((float)num29 + ((float)hueTexture.Width - 2f) * hBar - (float)(colorSliderTexture.Width / 2), (float)(num28 - colorSliderTexture.Height / 2 + hueTexture.Height / 2)), Color.White);
						// A bar follows the mouse while the press is inside it with 4 px of slack,
						// or while that bar is still grabbed, so a drag can leave the bar. The
						// value is the mouse offset over the texture width, clamped to 0..1; on a
						// 200 px texture, 50 px in gives 0.25.
						bool flag334 = ((mouseX > num29 - 4 && mouseX < num29 + hueTexture.Width + 4 && mouseY > num28 - 4 && mouseY < num28 + hueTexture.Height + 4) || grabColorSlider == 1) && mouseLeft && !blockMouse;
						if (flag334)
						{
							grabColorSlider = 1;
							hue = (float)(mouseX - num29);
							hue /= (float)hueTexture.Width;
							bool flag335 = hue < 0f;
							if (flag335)
							{
								hue = 0f;
							}
							bool flag336 = hue > 1f;
							if (flag336)
							{
								hue = 1f;
							}
							hBar = hue;
						}
						num28 += 26;
						spriteBatch.Draw(colorBarTexture, new Vector2((float)num29, (float)num28), Color.White);
						// The saturation bar is painted as one-pixel blips from saturation 0 to 1
						// at the current hue and lightness, starting 5 px in.
						for (int num31 = 0; num31 <= num30; num31++)
						{
							float satGoal = (float)num31 / (float)num30;
							Color color4 = hslToRgb(hue, satGoal, light);
							spriteBatch.Draw(colorBlipTexture, new Vector2((float)num29 + (float)num31 + 5f, (float)num28 + 4f), color4);
						}
						spriteBatch.Draw(colorSliderTexture, new Vector2((float)num29 + ((float)hueTexture.Width - 2f) * sBar - (float)(colorSliderTexture.Width / 2), (float)(num28 - colorSliderTexture.Height / 2 + hueTexture.Height / 2)), Color.White);
						bool flag337 = ((mouseX > num29 - 4 && mouseX < num29 + hueTexture.Width + 4 && mouseY > num28 - 4 && mouseY < num28 + hueTexture.Height + 4) || grabColorSlider == 2) && mouseLeft && !blockMouse;
						if (flag337)
						{
							grabColorSlider = 2;
							sat = (float)(mouseX - num29);
							sat /= (float)hueTexture.Width;
							bool flag338 = sat < 0f;
							if (flag338)
							{
								sat = 0f;
							}
							bool flag339 = sat > 1f;
							if (flag339)
							{
								sat = 1f;
							}
							sBar = sat;
						}
						num28 += 26;
						spriteBatch.Draw(colorBarTexture, new Vector2((float)num29, (float)num28), Color.White);
						// Lightness is kept within 0.15..1. A mouse fraction t maps to 0.15 + 0.85
						// t, so t = 0.5 gives 0.575, and the knob is drawn at the inverse, (lBar -
						// 0.15) / 0.85. The painted blips still span the full 0..1 range.
						float num32 = 0.15f;
						for (int num33 = 0; num33 <= num30; num33++)
						{
							float lightGoal2 = (float)num33 / (float)num30;
							Color color5 = hslToRgb(hue, sat, lightGoal2);
							spriteBatch.Draw(colorBlipTexture, new Vector2((float)num29 + (float)num33 + 5f, (float)num28 + 4f), color5);
						}
						spriteBatch.Draw(colorSliderTexture, new Vector2((float)num29 + ((float)hueTexture.Width - 2f) * ((lBar - num32) / (1f - num32)) - (float)(colorSliderTexture.Width / 2), (float)(num28 - colorSliderTexture.Height / 2 + hueTexture.Height / 2)), Color.White);
						bool flag340 = ((mouseX > num29 - 4 && mouseX < num29 + hueTexture.Width + 4 && mouseY > num28 - 4 && mouseY < num28 + hueTexture.Height + 4) || grabColorSlider == 3) && mouseLeft && !blockMouse;
						if (flag340)
						{
							grabColorSlider = 3;
							light = (float)(mouseX - num29);
							light /= (float)hueTexture.Width;
							bool flag341 = light < 0f;
							if (flag341)
							{
								light = 0f;
							}
							bool flag342 = light > 1f;
							if (flag342)
							{
								light = 1f;
							}
							light = light * (1f - num32) + num32;
							lBar = light;
						}
						// selColor is rebuilt from the bars every frame. The picker screens copy
						// it into the player colour or mouseColor at the start of the next call.
						selColor = hslToRgb(hBar, sBar, lBar);
					}
					bool flag356 = control3;
					if (flag356)
					{
						// The parallax label is outlined text at x = centre + 350 and y = num8,
						// which stays 0 on mode 28. It shows Lang.menu[52] followed by bgScroll.
						int num40 = 370 + screenWidth / 2 - 20;
						string text5 = "";
						for (int num16 = 0; num16 < 4; num16++)
						{
							int num34 = num8;
							int num35 = num40;
							bool flag357 = num16 == 0;
							if (flag357)
							{
								text5 = Lang.menu[52] + ": " + bgScroll;
							}
							// Outline drawing: passes 0 to 3 draw black copies shifted 2 px left,
							// right, up and down, and pass 4 draws the coloured text in place,
							// leaving a 2 px border.
							for (int num31 = 0; num31 < 5; num31++)
							{
								Color color7 = Color.Black;
								bool flag358 = num31 == 4;
								if (flag358)
								{
									color7 = color;
									color7.R = (byte)(((int)color7.R + 255) / 2);
									color7.G = (byte)(((int)color7.R + 255) / 2);
									color7.B = (byte)(((int)color7.R + 255) / 2);
								}
								int num36 = 255;
								int num37 = color7.R - (255 - num36);
								bool flag359 = num37 < 0;
								if (flag359)
								{
									num37 = 0;
								}
								color7 = new Color(num37, num37, num37, num36);
								int num38 = 0;
								int num39 = 0;
								bool flag360 = num31 == 0;
								if (flag360)
								{
									num38 = -2;
								}
								bool flag361 = num31 == 1;
								if (flag361)
								{
									num38 = 2;
								}
								bool flag362 = num31 == 2;
								if (flag362)
								{
									num39 = -2;
								}
								bool flag363 = num31 == 3;
								if (flag363)
								{
									num39 = 2;
								}
								spriteBatch.DrawString(fontDeathText, text5, new Vector2((float)(num35 + num38), (float)(num34 + num39)), color7, 0f, default(Vector2), 0.5f, SpriteEffects.None, 0f);
							}
						}
						// This is the value bar protocol. rightHover is cleared each frame,
						// rightLock is released when the button is up, and the hovered bar's id
						// becomes the lock. A drag therefore keeps updating the same bar after the
						// cursor leaves it.
						IngameOptions.rightHover = -1;
						bool flag364 = !mouseLeft;
						if (flag364)
						{
							IngameOptions.rightLock = -1;
						}
						IngameOptions.valuePosition = new Vector2((float)(screenWidth / 2 - 20), (float)(num8 + 12));
						// DrawValueBar is given bgScroll as a fraction of 100 and returns the
						// fraction under the mouse. A drag to 0.6 sets bgScroll to 60 and
						// caveParallax to 1 - 60/500 = 0.88.
						float num41 = IngameOptions.DrawValueBar(spriteBatch, 1f, (float)bgScroll / 100f);
						bool flag365 = IngameOptions.inBar || IngameOptions.rightLock == 2;
						if (flag365)
						{
							IngameOptions.rightHover = 2;
							bool flag366 = mouseLeft && IngameOptions.rightLock == 2;
							if (flag366)
							{
								bgScroll = (int)(num41 * 100f);
								caveParallax = 1f - (float)bgScroll / 500f;
							}
						}
						bool flag367 = IngameOptions.rightHover != -1;
						if (flag367)
						{
							IngameOptions.rightLock = IngameOptions.rightHover;
						}
					}
					bool flag368 = control2;
					if (flag368)
					{
						int num42 = num8;
						int num40 = 370 + screenWidth / 2 - 20;
						string text6 = "";
						// Six labels are drawn: the three names stacked 30 px apart, then each
						// volume as a rounded percentage 90 px to the right. A soundVolume of
						// 0.756 reads 76%.
						for (int num16 = 0; num16 < 6; num16++)
						{
							int num43 = num42;
							int num44 = num40;
							int num45 = num16;
							switch (num45)
							{
							case 0:
								text6 = Lang.menu[98];
								break;
							case 1:
								text6 = Lang.menu[99];
								num43 += 30;
								break;
							case 2:
								text6 = Lang.menu[119];
								num43 += 60;
								break;
							case 3:
								text6 = string.Concat(Math.Round((double)(soundVolume * 100f))) + "%";
								num44 += 90;
								break;
							case 4:
								text6 = string.Concat(Math.Round((double)(musicVolume * 100f))) + "%";
								num44 += 90;
								num43 += 30;
								break;
							case 5:
								text6 = string.Concat(Math.Round((double)(ambientVolume * 100f))) + "%";
								num44 += 90;
								num43 += 60;
								break;
							}
							Color color8 = color;
							color8.R = (byte)(((int)color8.R + 255) / 2);
							color8.G = (byte)(((int)color8.R + 255) / 2);
							color8.B = (byte)(((int)color8.R + 255) / 2);
							int num46 = 255;
							int num47 = (int)color8.R - (255 - num46);
							bool flag369 = num47 < 0;
							if (flag369)
							{
								num47 = 0;
							}
							color8 = new Color(num47, num47, num47, num46);
							Utils.DrawBorderStringFourWay(spriteBatch, fontDeathText, text6, (float)num44, (float)num43, color8, Color.Black, Vector2.Zero, 0.5f);
						}
						IngameOptions.rightHover = -1;
						bool flag370 = !mouseLeft;
						if (flag370)
						{
							IngameOptions.rightLock = -1;
						}
						// The three volume bars sit 15 px below their label rows and use lock ids
						// 2, 3 and 4, so only the bar that was grabbed takes the drag.
						IngameOptions.valuePosition = new Vector2((float)(screenWidth / 2 - 20), (float)(num8 - 15 + 30));
						float num48 = IngameOptions.DrawValueBar(spriteBatch, 1f, soundVolume);
						bool flag371 = IngameOptions.inBar || IngameOptions.rightLock == 2;
						if (flag371)
						{
							IngameOptions.rightHover = 2;
							bool flag372 = mouseLeft && IngameOptions.rightLock == 2;
							if (flag372)
							{
								soundVolume = num48;
							}
						}
						IngameOptions.valuePosition = new Vector2((float)(screenWidth / 2 - 20), (float)(num8 - 15 + 60));
						float num49 = IngameOptions.DrawValueBar(spriteBatch, 1f, musicVolume);
						bool flag373 = IngameOptions.inBar || IngameOptions.rightLock == 3;
						if (flag373)
						{
							IngameOptions.rightHover = 3;
							bool flag374 = mouseLeft && IngameOptions.rightLock == 3;
							if (flag374)
							{
								musicVolume = num49;
							}
						}
						IngameOptions.valuePosition = new Vector2((float)(screenWidth / 2 - 20), (float)(num8 - 15 + 90));
						float num50 = IngameOptions.DrawValueBar(spriteBatch, 1f, ambientVolume);
						bool flag375 = IngameOptions.inBar || IngameOptions.rightLock == 4;
						if (flag375)
						{
							IngameOptions.rightHover = 4;
							bool flag376 = mouseLeft && IngameOptions.rightLock == 4;
							if (flag376)
							{
								ambientVolume = num50;
							}
						}
						bool flag377 = IngameOptions.rightHover != -1;
						if (flag377)
						{
							IngameOptions.rightLock = IngameOptions.rightHover;
						}
					}
					// Each row is drawn in five outline passes. Only the last pass uses the
					// menuState colour, lightened halfway to white, so a channel of 100 becomes
					// 177.
					for (int num31 = 0; num31 < 5; num31++)
					{
						Color color9 = Color.Black;
						bool flag378 = num31 == 4;
						if (flag378)
						{
							switch (menuState[j])
							{
							case 0:
								color9 = color;
								break;
							case 1:
								color9 = mcColor;
								break;
							case 2:
								color9 = hcColor;
								break;
							case 3:
								color9 = highVersionColor;
								break;
							case 4:
							case 5:
							case 6:
								color9 = errorColor;
								break;
							default:
								color9 = color;
								break;
							}
							color9.R = (byte)(((int)color9.R + 255) / 2);
							color9.G = (byte)(((int)color9.G + 255) / 2);
							color9.B = (byte)(((int)color9.B + 255) / 2);
						}
						// Row alpha follows the hover size: 0.8 gives 255 × 0.6 = 153 and 1.0
						// gives 255, and clipped rows are held at 255. Each channel is then
						// darkened by 255 minus the alpha, so red 200 at alpha 153 becomes 98,
						// while black passes stay black.
						int num51 = (int)(255f * (menuItemScale[j] * 2f - 1f));
						bool flag379 = menuClip[j];
						if (flag379)
						{
							num51 = 255;
						}
						int num52 = (int)color9.R - (255 - num51);
						bool flag380 = num52 < 0;
						if (flag380)
						{
							num52 = 0;
						}
						int num53 = (int)color9.G - (255 - num51);
						bool flag381 = num53 < 0;
						if (flag381)
						{
							num53 = 0;
						}
						int num54 = (int)color9.B - (255 - num51);
						bool flag382 = num54 < 0;
						if (flag382)
						{
							num54 = 0;
						}
						// The row hovered last frame has its coloured pass blended toward (255,
						// 215, 0) by its alpha fraction; at full size it takes that colour
						// outright.
						bool flag383 = num27 == j && num31 == 4;
						if (flag383)
						{
							float num55 = (float)num51 / 255f;
							num52 = (int)((float)num52 * (1f - num55) + 255f * num55);
							num53 = (int)((float)num53 * (1f - num55) + 215f * num55);
							num54 = (int)((float)num54 * (1f - num55) + 0f * num55);
						}
						color9 = new Color(num52, num53, num54, num51);
						bool flag384 = menuHime2[j];
						if (flag384)
						{
							bool flag385 = num31 == 4;
							if (flag385)
							{
								color9.R = (byte)((float)((int)color9.R * (int)mouseTextColor) / 300f);
								color9.G = (byte)((float)((int)color9.G * (int)mouseTextColor) / 300f);
								color9.B = (byte)((float)((int)color9.B * (int)mouseTextColor) / 300f);
								color9.A = (byte)((float)((int)color9.A * (int)mouseTextColor) / 300f);
							}
							else
							{
								color9.A -= (byte)((int)mouseTextColor / 5);
							}
						}
						int num56 = 0;
						int num57 = 0;
						bool flag386 = num31 == 0;
						if (flag386)
						{
							num56 = -2;
						}
						bool flag387 = num31 == 1;
						if (flag387)
						{
							num56 = 2;
						}
						bool flag388 = num31 == 2;
						if (flag388)
						{
							num57 = -2;
						}
						bool flag389 = num31 == 3;
						if (flag389)
						{
							num57 = 2;
						}
						// Text is centred on its measured midpoint. Its size is the hover size
						// times the row's fixed factor, further shrunk to 0.35 for the mode 15
						// message and to 0.5 for every row while running as a server.
						Vector2 origin = fontDeathText.MeasureString(menuString[j]);
						origin.X *= 0.5f;
						origin.Y *= 0.5f;
						float scale = menuItemScale[j];
						bool flag390 = menuMode == 15 && j == 0;
						if (flag390)
						{
							scale *= 0.35f;
						}
						else
						{
							bool flag391 = netMode == 2;
							if (flag391)
							{
								scale *= 0.5f;
							}
						}
						scale *= menuItemScale2[j];
						bool flag392 = !menuWide2[j];
						if (flag392)
						{
							// Row j is drawn at y = num + num3 × j + menuOffY, plus half the text
							// height times its factor. Centred rows use the midpoint as origin;
							// wide rows use only the vertical midpoint, so they extend rightward
							// from num2 + menuOffX.
							spriteBatch.DrawString(fontDeathText, menuString[j], new Vector2((float)(num2 + num56 + menuOffX[j]), (float)num + (float)num3 * (float)j + (float)num57 + origin.Y * menuItemScale2[j] + (float)menuOffY[j]), color9, 0f, origin, scale, SpriteEffects.None, 0f);
						}
						else
						{
							spriteBatch.DrawString(fontDeathText, menuString[j], new Vector2((float)(num2 + num56 + menuOffX[j]), (float)num + (float)num3 * (float)j + (float)num57 + origin.Y * menuItemScale2[j] + (float)menuOffY[j]), color9, 0f, new Vector2(0f, origin.Y), scale, SpriteEffects.None, 0f);
						}
					}
					bool flag393 = !menuWide2[j];
					if (flag393)
					{
						// A centred row's hit box is 10 px per character per side times the row
						// factor, plus 14 px when menuWide is set, and 50 px times the factor tall
						// from the row top. A 10-character row at factor 0.8 spans 80 px either
						// side of centre. hasFocus must be true for any hit.
						int num58 = 0;
						bool flag394 = menuWide[j];
						if (flag394)
						{
							num58 = 14;
						}
						// menuWide lasts one frame, so a screen that wants the wider box must set
						// it again every frame.
						menuWide[j] = false;
						bool flag395 = mouseX > num2 - menuString[j].Length * 10 * menuItemScale2[j] + menuOffX[j] - num58 && mouseX < num2 + menuString[j].Length * 10 * menuItemScale2[j] + menuOffX[j] + num58 && (float)mouseY > (float)num + (float)num3 * (float)j + (float)menuOffY[j] && (float)mouseY < (float)num + (float)num3 * (float)j + (float)menuOffY[j] + 50f * menuItemScale2[j] && hasFocus;
						if (flag395)
						{
							focusMenu = j;
							// Clipped and disabled rows cancel the hover, so they neither
							// highlight nor take clicks.
							bool flag396 = menuClip[j] || menuHimes[j];
							if (flag396)
							{
								focusMenu = -1;
							}
							else
							{
								// The hover sound plays only when the hovered row differs from
								// last frame's.
								bool flag397 = num27 != focusMenu;
								if (flag397)
								{
									PlaySound(12, -1, -1, 1, 1f, 0f);
								}
								// A click is a press edge. mouseLeftRelease is true only if the
								// button was up at the end of the previous call, so holding the
								// button selects once. Right clicks fill selectedMenu2 the same
								// way.
								bool flag398 = mouseLeftRelease && mouseLeft;
								if (flag398)
								{
									selectedMenu = j;
								}
								bool flag399 = mouseRightRelease && mouseRight;
								if (flag399)
								{
									selectedMenu2 = j;
								}
							}
						}
					}
					else
					{
						// Wide rows are hit-tested from their left edge out to 20 px per character
						// times the row factor, with the same height rule as centred rows.
						bool flag400 = mouseX > num2 + menuOffX[j] && mouseX < num2 + menuString[j].Length * 20 * menuItemScale2[j] + menuOffX[j] && (float)mouseY > (float)num + (float)num3 * (float)j + (float)menuOffY[j] && (float)mouseY < (float)num + (float)num3 * (float)j + (float)menuOffY[j] + 50f * menuItemScale2[j] && hasFocus;
						if (flag400)
						{
							focusMenu = j;
							bool flag401 = menuClip[j] || menuHimes[j];
							if (flag401)
							{
								focusMenu = -1;
							}
							else
							{
								bool flag402 = num27 != focusMenu;
								if (flag402)
								{
									PlaySound(12, -1, -1, 1, 1f, 0f);
								}
								bool flag403 = mouseLeftRelease && mouseLeft;
								if (flag403)
								{
									selectedMenu = j;
								}
								bool flag404 = mouseRightRelease && mouseRight;
								if (flag404)
								{
									selectedMenu2 = j;
								}
							}
						}
					}
				}
			}
			// Hover sizes animate over every row slot: the focused row grows 0.02 per frame up to
			// 1, and the others shrink 0.02 per frame toward 0.8. A full grow takes 10 frames.
			for (int j = 0; j < maxMenuItems; j++)
			{
				bool flag405 = j == focusMenu;
				if (flag405)
				{
					bool flag406 = menuItemScale[j] < 1f;
					if (flag406)
					{
						menuItemScale[j] += 0.02f;
					}
					bool flag407 = menuItemScale[j] > 1f;
					if (flag407)
					{
						menuItemScale[j] = 1f;
					}
				}
				else
				{
					bool flag408 = (double)menuItemScale[j] > 0.8;
					if (flag408)
					{
						menuItemScale[j] -= 0.02f;
					}
				}
			}
			// Procs.DrawOnMenu is called after the rows and before the player preview, the footer
			// texts and the cursor.
			Procs.DrawOnMenu();
			bool flag409 = flag20;
			// The preview needs its own batch. The current batch is ended, the player is animated
			// and drawn in an Immediate batch with point sampling, and a Deferred batch is begun
			// again for the rest of the frame.
			if (flag409)
			{
				spriteBatch.End();
				spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
				Player pendingPlayer = PendingPlayer;
				pendingPlayer.PlayerFrame();
				// The player position is set to the preview point (num6, num7) plus
				// screenPosition.
				pendingPlayer.position.X = (float)num6 + screenPosition.X;
				pendingPlayer.position.Y = (float)num7 + screenPosition.Y;
				DrawPlayer(pendingPlayer, pendingPlayer.position, 0f, Vector2.Zero, 0f);
				spriteBatch.End();
				spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
			}
			// A fixed notice line is drawn at the bottom right at 30% alpha with the same
			// five-pass outline.
			for (int num14 = 0; num14 < 5; num14++)
			{
				Color color10 = Color.Black;
				bool flag410 = num14 == 4;
				if (flag410)
				{
					color10 = color;
					color10.R = (byte)(((int)color10.R + 255) / 2);
					color10.G = (byte)(((int)color10.R + 255) / 2);
					color10.B = (byte)(((int)color10.R + 255) / 2);
				}
				color10.A = (byte)((float)color10.A * 0.3f);
				int num31 = 0;
				int num59 = 0;
				bool flag411 = num14 == 0;
				if (flag411)
				{
					num31 = -2;
				}
				bool flag412 = num14 == 1;
				if (flag412)
				{
					num31 = 2;
				}
				bool flag413 = num14 == 2;
				if (flag413)
				{
					num59 = -2;
				}
				bool flag414 = num14 == 3;
				if (flag414)
				{
					num59 = 2;
				}
				string text7 = "Copyright © 2015 Re-Logic";
				Vector2 origin2 = fontMouseText.MeasureString(text7);
				origin2.X *= 0.5f;
				origin2.Y *= 0.5f;
				spriteBatch.DrawString(fontMouseText, text7, new Vector2((float)screenWidth - origin2.X + (float)num31 - 10f, (float)screenHeight - origin2.Y + (float)num59 - 2f), color10, 0f, origin2, 1f, SpriteEffects.None, 0f);
			}
			// Procs.ModVersionText is drawn the same way at the bottom left, with its left edge 10
			// px from the screen edge.
			for (int num14 = 0; num14 < 5; num14++)
			{
				Color color11 = Color.Black;
				bool flag415 = num14 == 4;
				if (flag415)
				{
					color11 = color;
					color11.R = (byte)(((int)color11.R + 255) / 2);
					color11.G = (byte)(((int)color11.R + 255) / 2);
					color11.B = (byte)(((int)color11.R + 255) / 2);
				}
				color11.A = (byte)((float)color11.A * 0.3f);
				int num60 = 0;
				int num61 = 0;
				bool flag416 = num14 == 0;
				if (flag416)
				{
					num60 = -2;
				}
				bool flag417 = num14 == 1;
				if (flag417)
				{
					num60 = 2;
				}
				bool flag418 = num14 == 2;
				if (flag418)
				{
					num61 = -2;
				}
				bool flag419 = num14 == 3;
				if (flag419)
				{
					num61 = 2;
				}
				Vector2 origin3 = fontMouseText.MeasureString(Procs.ModVersionText);
				origin3.X *= 0.5f;
				origin3.Y *= 0.5f;
				spriteBatch.DrawString(fontMouseText, Procs.ModVersionText, new Vector2(origin3.X + (float)num60 + 10f, (float)screenHeight - origin3.Y + (float)num61 - 2f), color11, 0f, origin3, 1f, SpriteEffects.None, 0f);
			}
			// The cursor is drawn twice: a shadow 1 px down-right at 20% of the cursor colour,
			// half its alpha and 1.1× scale, then the cursor itself. Both are offset by the vector
			// DrawThickCursor returns.
			Vector2 vector2 = DrawThickCursor(false);
			spriteBatch.Draw(cursorTextures[0], new Vector2((float)mouseX, (float)mouseY) + vector2 + Vector2.One, null, new Color((int)((float)cursorColor.R * 0.2f), (int)((float)cursorColor.G * 0.2f), (int)((float)cursorColor.B * 0.2f), (int)((float)cursorColor.A * 0.5f)), 0f, default(Vector2), cursorScale * 1.1f, SpriteEffects.None, 0f);
			spriteBatch.Draw(cursorTextures[0], new Vector2((float)mouseX, (float)mouseY) + vector2, null, cursorColor, 0f, default(Vector2), cursorScale, SpriteEffects.None, 0f);
			// fadeCounter counts down one per frame, and the overlay colour is counter/75 × 255 in
			// every channel. A counter of 75 gives 255 and 30 gives 102, so the overlay fades out
			// as the counter runs down.
			bool flag420 = Main.fadeCounter > 0;
			if (flag420)
			{
				Color color12 = Color.White;
				Main.fadeCounter--;
				float num62 = (float)Main.fadeCounter / 75f * 255f;
				byte r = (byte)num62;
				color12 = new Color((int)r, (int)r, (int)r, (int)r);
				spriteBatch.Draw(fadeTexture, new Rectangle(0, 0, screenWidth, screenHeight), color12);
			}
			// This ends the batch the caller began, so nothing may draw with spriteBatch after
			// this call until it is begun again.
			spriteBatch.End();
			// The release flags are written last, for the next call: a button that is up now lets
			// the next press count as a click.
			bool flag421 = mouseLeft;
			if (flag421)
			{
				mouseLeftRelease = false;
			}
			else
			{
				mouseLeftRelease = true;
			}
			bool flag422 = mouseRight;
			if (flag422)
			{
				mouseRightRelease = false;
			}
			else
			{
				mouseRightRelease = true;
			}
		}
	}
}
