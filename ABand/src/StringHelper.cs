/*
 * Draws text in one of five preloaded sprite fonts, placed left, centre or right of a given point,
 * with the point's Y taken as the text's top edge. LoadContent must run before any draw call,
 * because the font fields stay null until then. Each DrawStringNN picks its font and routes by
 * alignment to a private helper that measures the text, shifts the position and draws with the
 * origin at the text's middle, so any rotation pivots about the centre. The DrawText methods split
 * a string on '*' and stack the pieces downward. The helpers share the textSize and newPosition
 * fields as scratch space, which every call overwrites.
 */
using System; using System.Collections.Generic; using System.Linq; using Microsoft.Xna.Framework; using Microsoft.Xna.Framework.Audio; using Microsoft.Xna.Framework.Content; using Microsoft.Xna.Framework.GamerServices; using Microsoft.Xna.Framework.Graphics; using Microsoft.Xna.Framework.Input; using Microsoft.Xna.Framework.Media; 
namespace ABand {
	public class StringHelper
	{
		private SpriteFont font12;
		private SpriteFont font14;
		private SpriteFont font16;
		private SpriteFont font20;
		private SpriteFont font24;
		
		/// <summary>
		/// Scratch values written by each alignment helper; they hold only the most recent
		/// measurement and position.
		/// </summary>
		private Vector2 textSize = Vector2.Zero;
		private Vector2 newPosition = Vector2.Zero;

		/// <summary>
		/// A fixed vertical step per line, used whatever the font size, so 12, 14 and 16 point text
		/// are all spaced 20 pixels apart.
		/// </summary>
		private const float LINE_SEP = 20;

		private readonly Game1 game;

		//constructor
		public StringHelper(Game1 game)
		{
			this.game = game;
		}
		
		//functions
		public void LoadContent()			//load fonts for everything
		{
			font12 = game.Content.Load<SpriteFont>(@"Content\font12");
			font14 = game.Content.Load<SpriteFont>(@"Content\font14");
			font16 = game.Content.Load<SpriteFont>(@"Content\font16");
			font20 = game.Content.Load<SpriteFont>(@"Content\font20");
			font24 = game.Content.Load<SpriteFont>(@"Content\font24");
		}

		//callers
		public void DrawString12(SpriteBatch spriteBatch, eAlignment alignment, String text, Vector2 position, float rotation, Color color)
		{
			// An alignment value other than these three matches no case and draws nothing.
			switch (alignment)
			{
				case eAlignment.Centre:
					DrawStringCenter(spriteBatch, font12, text, position, rotation, color);
					break;

				case eAlignment.Right:
					DrawStringRight(spriteBatch, font12, text, position, rotation, color);
					break;

				case eAlignment.Left:
					DrawStringLeft(spriteBatch, font12, text, position, rotation, color);
					break;
			}
		}

		public void DrawString14(SpriteBatch spriteBatch, eAlignment alignment, String text, Vector2 position, float rotation, Color color)
		{
			switch (alignment)
			{
				case eAlignment.Centre:
					DrawStringCenter(spriteBatch, font14, text, position, rotation, color);
					break;

				case eAlignment.Right:
					DrawStringRight(spriteBatch, font14, text, position, rotation, color);
					break;

				case eAlignment.Left:
					DrawStringLeft(spriteBatch, font14, text, position, rotation, color);
					break;
			}
		}

		public void DrawString16(SpriteBatch spriteBatch, eAlignment alignment, String text, Vector2 position, float rotation, Color color)
		{
			switch (alignment)
			{
				case eAlignment.Centre:
					DrawStringCenter(spriteBatch, font16, text, position, rotation, color);
					break;

				case eAlignment.Right:
					DrawStringRight(spriteBatch, font16, text, position, rotation, color);
					break;

				case eAlignment.Left:
					DrawStringLeft(spriteBatch, font16, text, position, rotation, color);
					break;
			}
		}
		public void DrawString20(SpriteBatch spriteBatch, eAlignment alignment, String text, Vector2 position, float rotation, Color color)
		{
			switch (alignment)
			{
				case eAlignment.Centre:
					DrawStringCenter(spriteBatch, font20, text, position, rotation, color);
					break;

				case eAlignment.Right:
					DrawStringRight(spriteBatch, font20, text, position, rotation, color);
					break;

				case eAlignment.Left:
					DrawStringLeft(spriteBatch, font20, text, position, rotation, color);
					break;
			}
		}

		public void DrawString24(SpriteBatch spriteBatch, eAlignment alignment, String text, Vector2 position, float rotation, Color color)
		{
			switch (alignment)
			{
				case eAlignment.Centre:
					DrawStringCenter(spriteBatch, font24, text, position, rotation, color);
					break;

				case eAlignment.Right:
					DrawStringRight(spriteBatch, font24, text, position, rotation, color);
					break;

				case eAlignment.Left:
					DrawStringLeft(spriteBatch, font24, text, position, rotation, color);
					break;
			}
		}

		//multiple string with *** in them to inster another paragraph!
		public void DrawText(SpriteBatch spriteBatch, eAlignment alignment, String text, Vector2 position, Color color)
		{
			var newPos = position;
			// Splitting on a single '*' means "A***B" yields "A", "", "", "B": four lines, with B
			// drawn at position.Y + 60, because empty pieces still use up a line.
			var strList = text.Split('*');

			for (int i = 0; i < strList.Length; i++)
			{
				// This variant always uses the 14 point font with no rotation.
				DrawString14(spriteBatch, alignment, strList[i], newPos, 0, color);
				newPos.Y += LINE_SEP;
			}
		}
		public void DrawText12(SpriteBatch spriteBatch, eAlignment alignment, String text, Vector2 position, Color color)
		{
			var newPos = position;
			var strList = text.Split('*');

			for (int i = 0; i < strList.Length; i++)
			{
				DrawString12(spriteBatch, alignment, strList[i], newPos, 0, color);
				newPos.Y += LINE_SEP;
			}
		}
		public void DrawText16(SpriteBatch spriteBatch, eAlignment alignment, String text, Vector2 position, Color color)
		{
			var newPos = position;
			var strList = text.Split('*');

			for (int i = 0; i < strList.Length; i++)
			{
				DrawString16(spriteBatch, alignment, strList[i], newPos, 0, color);
				newPos.Y += LINE_SEP;
			}
		}

		//alignment functions, to different things with it
		private void DrawStringCenter(SpriteBatch spriteBatch, SpriteFont font, String text, Vector2 position, float rotation, Color color)
		{
			// The X shift here is undone two lines later, so X stays at position.X; with the
			// origin at the text's centre the text is centred on it. Example: width 100, height 20
			// at (200,50) gives newPosition (200,60) and origin (50,10), so the text spans x
			// 150–250, y 50–70.
			textSize = font.MeasureString(text);

			//set it to where it should be
			newPosition = position;
			newPosition.X -= textSize.X / 2;

			newPosition.X += textSize.X / 2;
			newPosition.Y += textSize.Y / 2;

			// The origin is the text's midpoint, so the draw position marks where the centre
			// lands; scale is 1 and layer depth 1.
			spriteBatch.DrawString(font, text, newPosition, color, rotation, new Vector2(textSize.X / 2, textSize.Y / 2), 1, SpriteEffects.None, 1);
		}

		private void DrawStringRight(SpriteBatch spriteBatch, SpriteFont font, String text, Vector2 position, float rotation, Color color)
		{
			textSize = font.MeasureString(text);

			//set it to where it should be
			newPosition = position;
			// Example: width 100 at X 200 gives 200 − 100 + 50 = 150; with origin 50 the text
			// spans 100–200, ending at position.X.
			newPosition.X -= textSize.X;

			newPosition.X += textSize.X / 2;
			newPosition.Y += textSize.Y / 2;

			spriteBatch.DrawString(font, text, newPosition, color, rotation, new Vector2(textSize.X / 2, textSize.Y / 2), 1, SpriteEffects.None, 1);
		}

		private void DrawStringLeft(SpriteBatch spriteBatch, SpriteFont font, String text, Vector2 position, float rotation, Color color)
		{
			textSize = font.MeasureString(text);

			//set it to where it should be
			newPosition = position;

			// Adding half the width offsets the centred origin, so the text starts at position.X:
			// width 100 at X 200 spans 200–300.
			newPosition.X += textSize.X / 2;
			newPosition.Y += textSize.Y / 2;

			spriteBatch.DrawString(font, text, newPosition, color, rotation, new Vector2(textSize.X / 2, textSize.Y / 2), 1, SpriteEffects.None, 1);
		}
	}
}
