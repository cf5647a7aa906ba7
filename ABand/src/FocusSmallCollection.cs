/*
 * Runs a fixed set of 32 FocusSmall lights as one group, each built from its own Common constant.
 * Update, Draw, Reset and the three switching calls each go through the whole array in index
 * order. A shared active flag gates Update and Draw. ActivateRandomFocus or FocusOn must run
 * before any light is updated or drawn, and Reset stops them again.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework;
using ProjectMercury.Emitters;
using SpriteSheet;
namespace ABand
{
    public class FocusSmallCollection
    {
        /// <summary>
        /// Set by ActivateRandomFocus and FocusOn, and cleared only by Reset. FocusOff leaves it
        /// true, so switched-off lights keep receiving Update and Draw.
        /// </summary>
        bool active = false;

        /// <summary>
        /// Field initializers run before the constructor body, so collec is already allocated here
        /// even though it is declared further down. Slot i is paired with ST_FOCUS_S_LIGHT_i for i
        /// from 0 to 31.
        /// </summary>
        public FocusSmallCollection()
        {
            collec[0] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_0);            
            collec[1] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_1);
            collec[2] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_2);
            collec[3] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_3);
            collec[4] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_4);
            collec[5] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_5);
            collec[6] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_6);
            collec[7] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_7);            
            
            collec[8] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_8);
            collec[9] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_9);
            collec[10] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_10);
            collec[11] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_11);
            collec[12] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_12);
            collec[13] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_13);
            collec[14] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_14);
            collec[15] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_15);

            collec[16] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_16);            
            collec[17] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_17);
            collec[18] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_18);
            collec[19] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_19);
            collec[20] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_20);
            collec[21] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_21);
            collec[22] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_22); 
            collec[23] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_23);
            
            collec[24] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_24);            
            collec[25] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_25);
            collec[26] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_26);
            collec[27] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_27);
            collec[28] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_28);
            collec[29] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_29);
            collec[30] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_30);  
            collec[31] = new FocusSmall(Common.ST_FOCUS_S_LIGHT_31);
        }

        /// <summary>
        /// The loops below hard-code 32 and step by 4, touching i to i+3 on each pass. Any new size
        /// must be a multiple of 4, and every loop bound must change with it.
        /// </summary>
        readonly FocusSmall[] collec = new FocusSmall[32];
        public void Update(GameTime gameTime)
        {
            if (!active) return;
            // i takes the values 0, 4, ..., 28, so the last pass updates lights 28 to 31.
            for (int i = 0; i < 32; i += 4)
            { 
                collec[i].Update(gameTime);
                collec[i + 1].Update(gameTime);
                collec[i + 2].Update(gameTime);
                collec[i + 3].Update(gameTime);
            }
        }
        /// <summary>
        /// The same textureIndex goes to every light, and the lights are drawn in index order from
        /// 0 to 31.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet, int textureIndex)
        {
            if (!active) return;
            for (int i = 0; i < 32; i += 4)
            {
                collec[i].Draw(spriteBatch, spriteSheet, textureIndex);
                collec[i+1].Draw(spriteBatch, spriteSheet, textureIndex);
                collec[i+2].Draw(spriteBatch, spriteSheet, textureIndex);
                collec[i+3].Draw(spriteBatch, spriteSheet, textureIndex);
            }
        }

        public void Reset()
        {
            active = false;
            // Unlike the other loops, this one steps by 1, but it covers the same 32 slots.
            for (int i = 0; i < 32; i++)
            {
                collec[i].Reset();
            }
        }
        /// <summary>
        /// Each light picks its own random setup from gameTime. FocusOn instead switches every
        /// light on.
        /// </summary>
        public void ActivateRandomFocus(GameTime gameTime)
        {
            active = true;
            for (int i = 0; i < 32; i += 4)
            {
                collec[i].InitialiseRandom(gameTime);
                collec[i + 1].InitialiseRandom(gameTime);
                collec[i + 2].InitialiseRandom(gameTime);
                collec[i + 3].InitialiseRandom(gameTime);
            }
        }
        public void FocusOn(GameTime gameTime)
        {
            active = true;
            for (int i = 0; i < 32; i += 4)
            {
                collec[i].SetOn(gameTime);
                collec[i + 1].SetOn(gameTime);
                collec[i + 2].SetOn(gameTime);
                collec[i + 3].SetOn(gameTime);
            }
        }
        /// <summary>
        /// Only the lights change state. Because active is not cleared, Reset is needed to stop
        /// updating and drawing.
        /// </summary>
        public void FocusOff()
        {
            for (int i = 0; i < 32; i += 4)
            {
                collec[i].SetOff();
                collec[i + 1].SetOff();
                collec[i + 2].SetOff();
                collec[i + 3].SetOff();
            }
        }
    }
}
