/*
 * Holds up to three instrument codes, with 7 marking an empty slot, and a short-lived hit
 * highlight for one drum pad. Activate starts a ten-step countdown that Update runs down; while it
 * is above zero, each Draw variant shows the pad as hit.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;
using ContentBeat;
using System.Xml.Serialization;

namespace ABand
{
	/// <summary>
	/// MACROS
	/// </summary>
	public struct InstrInput {
		public int instrument1;
		public int instrument2;
		public int instrument3;

		/// <summary>
		/// The argument is ignored; it only lets every slot start at 7, since default(InstrInput)
		/// leaves all three at 0.
		/// </summary>
		public InstrInput(int dummy) {
			instrument1 = instrument2 = instrument3 = 7;//7 nothing from eInstruments
		}

		/// <summary>
		/// Fills the first empty slot; once all three are filled, later codes overwrite
		/// instrument3, so adding 2, 4, 5, 1 leaves 2, 4, 1.
		/// </summary>
		public void AddInstr(int i) {
			if(instrument1==7) {
				instrument1 = i;
			} else {
				if(instrument2==7) {
					instrument2 = i;
				} else {
					instrument3 = i;
				}
			}
		}
		public void Reset() {
			instrument1 = instrument2 = instrument3 = 7;
		}
	}

	public class DrumFeedback{
		const int MAX_LIVE = 10;
		int live;

		public void Update(){
			if(live>0){
				live--;
			}
		}
		public void DrawGH(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet, Vector2 pos, int text){
			// When lit, draws sprite text + 1, so the sheet must keep each lit sprite right after
			// its unlit one.
			spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(live>0 ? text + 1 : text), Color.White);
		}

		public void DrawGH_Cymbal(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet, Vector2 pos, int text){
			// The cymbal shows a hit by drawing 5 pixels lower rather than by switching sprite.
			pos.Y = (live>0) ? pos.Y + 5 : pos.Y;
			spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(text), Color.White);
		}

		public void DrawRB(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet, Vector2 pos, int text) {
			if(live > 0) {
				spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(text), Color.White);
			}
		}

		public void DrawRB_Bass(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet, Vector2 pos, int text) {
			spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(live>0 ? text + 1 : text), Color.White);
		}

		public void Activate(){
			live = MAX_LIVE;
		}
	}
}
