/*
 * Draws sprites that cycle through a run of consecutive sprite-sheet frames starting at
 * firstTexture. The constructor and SetTextIndex build a ping-pong index table. DrawLoopAnim plays
 * that table forever, and DrawActivePlayback plays it once after Activate. DrawActiveSimple plays
 * the frames forward once. InitPosition or InitPositionOffset sets position and rate before
 * drawing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using ContentBeat;

namespace ABand
{
	class AnimHelper
	{
	   Vector2 position = Vector2.Zero;
	   Color color = Color.White;

	   int firstTexture;
	   int numTextures;
	   int texturePerSecond;
	   int randomOffset;
	   int[] indexes;

	   bool active = true;
	   double startTime;

	   public AnimHelper(int firstTexture, int numTextures)
	   {
		  this.firstTexture = firstTexture;
		  this.numTextures = numTextures;

		  // The table is a forward run plus a backward run without repeating the top frame. With
		  // firstTexture 10 and numTextures 4 it reads 10,11,12,13,12,11,10, so its length is 7.
		  indexes = new int[(this.numTextures * 2) - 1];

		  for (int i = 0; i < this.numTextures; i++)
		  {
			 indexes[i] = this.firstTexture + i;
		  }

		  for (int i = 0; i < this.numTextures - 1; i++)
		  {
			 indexes[i + this.numTextures] = this.firstTexture + ((this.numTextures - 2) - i);
		  }
	   }

	   public void InitPosition(Vector2 pos, int texturePerSecondIn)
	   {
		  position = pos;
		  texturePerSecond = texturePerSecondIn;
	   }

	   public void InitPositionOffset(Vector2 pos, int texturePerSecondIn)
	   {
		  position = pos;
		  // A random phase shift so helpers created together don't step in unison; only the
		  // table-based draws add it.
		  randomOffset = MoreMathHelper.GetRandomInteger(numTextures);
		  texturePerSecond = texturePerSecondIn;
	   }

	   public void DrawLoopAnim(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet, GameTime gameTime)
	   {
		  double time = gameTime.TotalGameTime.TotalSeconds;
		  int index = ((int)((time * texturePerSecond) + randomOffset)) % ((numTextures * 2) - 1);
		  int realIndex = indexes[index];

		  spriteBatch.Draw(spriteSheet.GetSingleTexture, position,
									   spriteSheet.GetSpritePosition(realIndex), Color.White);
	   }

	   public void DrawActiveSimple(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet, GameTime gameTime)
	   {
		  if (!active)
			 return;

		  double time = gameTime.TotalGameTime.TotalSeconds - startTime;
		  int index = firstTexture + ((int)(time * texturePerSecond)) % numTextures;

		  spriteBatch.Draw(spriteSheet.GetSingleTexture, position,
								   spriteSheet.GetSpritePosition(index), color);

		  // At 10 frames per second with frames 10 to 13, time 0.3s gives index 13. That last
		  // frame is drawn, and drawing then stops until Activate.
		  if (index == firstTexture + numTextures - 1)
		  {
			 active = false;
		  }
	   }

	   public void DrawActivePlayback(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet, GameTime gameTime)
	   {
		  if (!active)
			 return;

		  double time = gameTime.TotalGameTime.TotalSeconds - startTime;
		  int index = ((int)((time * texturePerSecond) + randomOffset)) % ((numTextures * 2) - 1);
		  int realIndex = indexes[index];

		  spriteBatch.Draw(spriteSheet.GetSingleTexture, position,
								   spriteSheet.GetSpritePosition(realIndex), color);

			 // At time 0 with no offset the table starts on firstTexture, so the 0.3 second guard
			 // stops the animation from ending on its first draw. It ends when the cycle returns
			 // to the first frame.
			 if (realIndex == firstTexture && time >= 0.3f)
		  {

			 active = false;
		  }
	   }

	   public void Activate(GameTime gameTime)
	   {
		  active = true;
		  startTime = gameTime.TotalGameTime.TotalSeconds;
	   }

	   /// <summary>
	   /// Rebuilds the table exactly as the constructor does, keeping numTextures, so the animation
	   /// can move to another run of frames.
	   /// </summary>
	   public void SetTextIndex(int index)
	   {
		  firstTexture = index;

		  for (int i = 0; i < numTextures; i++)
		  {
			 indexes[i] = firstTexture + i;
		  }

		  for (int i = 0; i < numTextures - 1; i++)
		  {
			 indexes[i + numTextures] = firstTexture + ((numTextures - 2) - i);
		  }
	   }

		public void SetPosition(Vector2 pos)
		{
			position = pos;
		}
	}
}
