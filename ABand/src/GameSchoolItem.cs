/*
 * Holds one marker that scrolls right to left across a lesson or degree track, carrying up to
 * three instruments struck together. A caller runs Reset, adds instruments with SetInstrument and
 * maps them to sprites with SetTextIndex. Each frame it calls Update to move the marker and
 * DrawLesson or DrawDegree to render it. The state field picks the look: 0 normal, 1 hidden, 2
 * failed, 3 played. State 3 grows back to full size and then returns to 0. Past the hit line the
 * marker fades, and Update reports when it leaves the screen.
 */
using ContentBeat;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
   public class GameSchoolItem
   {
      /// <summary>
      /// Horizontal screen position: Reset puts it at 1280, and Update lowers it every frame.
      /// </summary>
      public float position;
      float size = 1.0f;
      /// <summary>
      /// Alpha kept as a float so small per-frame fade steps accumulate; it is truncated to a byte
      /// only when drawn.
      /// </summary>
      float fadeValue = 255.0f;
      public bool alive;

      int instrument1;
      int instrument2;
      int instrument3;

      /// <summary>
      /// -1 marks an empty slot; drawing checks textIndex2 before textIndex3, so slots must fill in
      /// order.
      /// </summary>
      int textIndex1 = -1;
      int textIndex2 = -1;
      int textIndex3 = -1;

      int state;
      public double time;

      /// <summary>
      /// 255 alpha at 120 per second fades out in about 2.1 seconds, and growing from 0.6 to 1.0 at
      /// 2 per second takes 0.2 seconds.
      /// </summary>
      const float FADE_SPEED = 120.0f;
      const float SIZE_SPEED = 2.0f;
      const float SIZE_MIN = 0.6f;

      public bool Update(float timeElapsed, float speed)
      {
         // Distance is speed times elapsed seconds, so at speed 400 and 0.016s the marker moves
         // 6.4 pixels left whatever the frame rate.
         position -= timeElapsed * speed;
         // Fading and the played-growth start only after crossing the lesson hit line's X; before
         // that a played marker stays at SIZE_MIN.
         if (position <= Common.S_L_MOVE_0.X)
         {
            fadeValue = MoreMathHelper.ClampMin(fadeValue - (timeElapsed * FADE_SPEED), 0.0f);

            if (state == 3)
            {
               size = MoreMathHelper.ClampMax(size + (timeElapsed * SIZE_SPEED), 1.0f);
               // The clamp lands size exactly on 1.0, so the equality test holds and the marker
               // returns to state 0.
               state = (size == 1.0f) ? 0 : 3;
            }
         }

         // The range test is strict, so a freshly Reset marker at 1280 is not alive until it
         // moves.
         alive = (position > 0.0f && position < 1280.0f);

         // True once the marker reaches or passes the left edge, which tells the caller it is
         // finished.
         return position <= 0.0f;
      }

      public void DrawLesson(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet)
      {
         Vector2 pos = new Vector2(position, Common.S_L_MOVE_0.Y);

         // States 0 and 3 draw each instrument on its own row, while states 1 and 2 draw a single
         // sprite on all three rows whatever the instruments.
         switch (state)
         {
            case 0:
               pos.Y = GetPositionYFromInstrumentLesson(instrument1);
               spriteBatch.Draw(spriteSheet.GetSingleTexture, pos,
                  spriteSheet.GetSpritePosition(textIndex1), FadeColor(), 0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);

               if (textIndex2 != -1)
               {
                  pos.Y = GetPositionYFromInstrumentLesson(instrument2);
                  spriteBatch.Draw(spriteSheet.GetSingleTexture, pos,
                     spriteSheet.GetSpritePosition(textIndex2), FadeColor(), 0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);

                  if (textIndex3 != -1)
                  {
                     pos.Y = GetPositionYFromInstrumentLesson(instrument3);
                     spriteBatch.Draw(spriteSheet.GetSingleTexture, pos,
                        spriteSheet.GetSpritePosition(textIndex3), FadeColor(), 0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);
                  }
               }

               break;

            case 1:
               // Hidden markers use opaque white with no fade, so they stay fully visible after
               // the hit line.
               spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(22), Color.White, 0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);

               pos.Y = Common.S_L_MOVE_1.Y;
               spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(22), Color.White, 0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);

               pos.Y = Common.S_L_MOVE_2.Y;
               spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(22), Color.White,0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);

               break;

            case 2:
               spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(24), FadeColor(), 0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);

               pos.Y = Common.S_L_MOVE_1.Y;
               spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(24), FadeColor(), 0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);

               pos.Y = Common.S_L_MOVE_2.Y;
               spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(24), FadeColor(), 0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);

               break;

            case 3:

               pos.Y = GetPositionYFromInstrumentLesson(instrument1);
               // Uses the same rows as state 0, but scaled by size, which Update grows from
               // SIZE_MIN.
               spriteBatch.Draw(spriteSheet.GetSingleTexture, pos,
                  spriteSheet.GetSpritePosition(textIndex1), FadeColor(), 0, Common.S_MOVE_ORIG, size, SpriteEffects.None, 0);

               if (textIndex2 != -1)
               {
                  pos.Y = GetPositionYFromInstrumentLesson(instrument2);
                  spriteBatch.Draw(spriteSheet.GetSingleTexture, pos,
                     spriteSheet.GetSpritePosition(textIndex2), FadeColor(), 0, Common.S_MOVE_ORIG, size, SpriteEffects.None, 0);

                  if (textIndex3 != -1)
                  {
                     pos.Y = GetPositionYFromInstrumentLesson(instrument3);
                     spriteBatch.Draw(spriteSheet.GetSingleTexture, pos,
                        spriteSheet.GetSpritePosition(textIndex3), FadeColor(), 0, Common.S_MOVE_ORIG, size, SpriteEffects.None, 0);
                  }
               }

               break;
         }
      }

      /// <summary>
      /// Mirrors DrawLesson, using the degree track's row heights and sprites 18 and 20 instead of
      /// 22 and 24. Update uses the lesson hit-line X for both tracks.
      /// </summary>
      public void DrawDegree(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet)
      {
         Vector2 pos = new Vector2(position, Common.S_C_MOVE_0.Y);

         switch (state)
         {
            case 0:
               pos.Y = GetPositionYFromInstrumentDegree(instrument1);
               spriteBatch.Draw(spriteSheet.GetSingleTexture, pos,
                  spriteSheet.GetSpritePosition(textIndex1), FadeColor(), 0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);

               if (textIndex2 != -1)
               {
                  pos.Y = GetPositionYFromInstrumentDegree(instrument2);
                  spriteBatch.Draw(spriteSheet.GetSingleTexture, pos,
                     spriteSheet.GetSpritePosition(textIndex2), FadeColor(), 0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);

                  if (textIndex3 != -1)
                  {
                     pos.Y = GetPositionYFromInstrumentDegree(instrument3);
                     spriteBatch.Draw(spriteSheet.GetSingleTexture, pos,
                        spriteSheet.GetSpritePosition(textIndex3), FadeColor(), 0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);
                  }
               }

               break;

            case 1:
               spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(18), Color.White, 0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);

               pos.Y = Common.S_C_MOVE_1.Y;
               spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(18), Color.White, 0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);

               pos.Y = Common.S_C_MOVE_2.Y;
               spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(18), Color.White, 0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);

               break;

            case 2:
               spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(20), FadeColor(), 0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);

               pos.Y = Common.S_C_MOVE_1.Y;
               spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(20), FadeColor(), 0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);

               pos.Y = Common.S_C_MOVE_2.Y;
               spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(20), FadeColor(), 0, Common.S_MOVE_ORIG, 1.0f, SpriteEffects.None, 0);

               break;

            case 3:

               pos.Y = GetPositionYFromInstrumentDegree(instrument1);
               spriteBatch.Draw(spriteSheet.GetSingleTexture, pos,
                  spriteSheet.GetSpritePosition(textIndex1), FadeColor(), 0, Common.S_MOVE_ORIG, size, SpriteEffects.None, 0);

               if (textIndex2 != -1)
               {
                  pos.Y = GetPositionYFromInstrumentDegree(instrument2);
                  spriteBatch.Draw(spriteSheet.GetSingleTexture, pos,
                     spriteSheet.GetSpritePosition(textIndex2), FadeColor(), 0, Common.S_MOVE_ORIG, size, SpriteEffects.None, 0);

                  if (textIndex3 != -1)
                  {
                     pos.Y = GetPositionYFromInstrumentDegree(instrument3);
                     spriteBatch.Draw(spriteSheet.GetSingleTexture, pos,
                        spriteSheet.GetSpritePosition(textIndex3), FadeColor(), 0, Common.S_MOVE_ORIG, size, SpriteEffects.None, 0);
                  }
               }

               break;
         }
      }

      public void SetTextIndex(eDrumkitType drumkit, int offset)
      {
         // The sprite index is offset plus the instrument number, except on the RB kit, where
         // instrument 1 in the first slot maps to offset + 6. With offset 30 and instruments 1, 3,
         // -1, another kit gives 31, 33, -1, while RB gives 36, 33, -1.
         textIndex1 = (drumkit == eDrumkitType.RB && instrument1 == 1) ? offset + 6 : offset + instrument1;
         textIndex2 = instrument2 != -1 ? offset + instrument2 : -1;
         textIndex3 = instrument3 != -1 ? offset + instrument3 : -1;
      }

      public void SetHide()
      {
         state = 1;
      }

      public void SetFail()
      {
         state = 2;
      }

      public void SetPlayed()
      {
         state = 3;
         // Starting small sets up the grow-back that Update runs while in state 3.
         size = SIZE_MIN;
      }

      public void SetInstrument(int inst)
      {
         // Slots fill in order, and a fourth instrument overwrites the third. The fields start at
         // 0, not -1, so without Reset every instrument would land in the third slot.
         if (instrument1 == -1)
            instrument1 = inst;
         else
            if (instrument2 == -1)
               instrument2 = inst;
            else
               instrument3 = inst;
      }

      public void SetTime(double timeIn)
      {
         time = timeIn;
      }

      public void Reset()
      {
         state = 0;
         alive = false;
         instrument1 = -1;
         instrument2 = -1;
         instrument3 = -1;
         textIndex1 = -1;
         textIndex2 = -1;
         textIndex3 = -1;
         time = 0;
         // 1280 is the right bound of the alive range, so a reset marker starts just off-screen.
         position = 1280.0f;
         size = 1.0f;
         fadeValue = 255.0f;
      }

      /// <summary>
      /// Cymbals go on the top row, Bass on the bottom row and every other instrument in the
      /// middle.
      /// </summary>
      static float GetPositionYFromInstrumentLesson(int inst)
      {
         switch ((eInstruments)inst)
         {
            case eInstruments.Cymbal2:
            case eInstruments.Cymbal1:
               return Common.S_L_MOVE_0.Y;

            case eInstruments.Bass:
               return Common.S_L_MOVE_2.Y;

            default:
               return Common.S_L_MOVE_1.Y;
         }
      }

      static float GetPositionYFromInstrumentDegree(int inst)
      {
         switch ((eInstruments)inst)
         {
            case eInstruments.Cymbal2:
            case eInstruments.Cymbal1:
               return Common.S_C_MOVE_0.Y;

            case eInstruments.Bass:
               return Common.S_C_MOVE_2.Y;

            default:
               return Common.S_C_MOVE_1.Y;
         }
      }

      Color FadeColor()
      {
         Color colorResult = Color.White;
         // RGB stay at 255 and only alpha follows fadeValue; the cast truncates, so 127.9 becomes
         // 127.
         return new Color(colorResult.R, Color.White.G, Color.White.B, (byte)fadeValue);
      }
   }
}
