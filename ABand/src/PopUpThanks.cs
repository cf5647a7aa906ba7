/*
 * Shows a credits pop-up with three pages of names, navigated with a "next" and a "previous" link.
 * pageNum and currentElem are the shared state. ProcessInput changes them from Left, Right, Up,
 * Down and A, and Update resets them when the window opens. Draw reads them to choose the page
 * counter, which links appear, their colours, and which DrawPage method fills the text box.
 * Leaving the pop-up returns through GetPreviousMenu to the MenuCredits instance given to the
 * constructor, which is reset first.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ABand
{
    /// <summary>
    /// Sprite indices of the credits message boxes.
    /// </summary>
    public enum MenuResources
    {
        /// <summary>
        /// Cast to int for GetSpritePosition, so each member's position in this list is the sprite
        /// index it selects.
        /// </summary>
        MENU_MSGBOX, MENU_TEXTBOX,
    }

    public class PopUpThanks : Menu
    {
        /// <summary>
        /// Upper bound of pageNum and the total shown in the page counter.
        /// </summary>
        private const int NUM_PAGES = 3;

        #region Fields

        /// <summary>
        /// 0 highlights the previous-page link and 1 the next-page link.
        /// </summary>
        int currentElem;
        /// <summary>
        /// One-based; drawn as "pageNum/NUM_PAGES", for example "2/3".
        /// </summary>
        int pageNum;

        private readonly MenuCredits menuCredits;

        #endregion // Fields

        #region Initialization

        public PopUpThanks( Game1 game, MenuCredits menu )
            : base( game, 40 )
        {
            currentElem = 1;
            pageNum = 1;

            menuCredits = menu;
        }

        #endregion // Initialization

        #region Updates and Draw

        public override void Update( GameTime gameTimeIn )
        {
            // Resetting here means reopening the pop-up always shows page 1 with the next link
            // highlighted.
            switch (windowState)
            {
                case eWindowState.Starting:

                    // Reset this at pop-up opening
                    currentElem = 1;
                    pageNum = 1;

                    break;
            }

            base.Update( gameTimeIn );
        }

        #region Draw

        /// <summary>
        /// Draw menu when this window is active
        /// </summary>
        public void Draw( Boolean isSelected )
        {
            // Nothing is drawn unless the caller passes true.
            if (isSelected)
            {
                spriteBatch.Draw( spriteSheet.GetSingleTexture, Vector2.Zero,
                    spriteSheet.GetSpritePosition( (int) MenuResources.MENU_MSGBOX ), Color.White );

                game.DrawString14( spriteBatch, eAlignment.Centre, Strings.MC_T_Thanks,
                    CommonText.MC_T_TITLE, 0.0f, Color.Black );

                game.DrawString14( spriteBatch, eAlignment.Left, pageNum + "/" + NUM_PAGES,
                    CommonText.MC_T_PAGE_NUM, 0.0f,
                    Color.Black );
                
                spriteBatch.Draw( spriteSheet.GetSingleTexture, Common.MC_TEXTBOX,
                    spriteSheet.GetSpritePosition( (int) MenuResources.MENU_TEXTBOX ), Color.White );

		       // The next link appears only before the last page and the previous link only after
		       // the first. Each is orange when currentElem points at it and gray otherwise.
		       if( pageNum < NUM_PAGES )
                        	     game.DrawString14( spriteBatch, eAlignment.Left, Strings.MC_T_NextPage,
                            CommonText.MC_T_PAGE_NEXT, 0.0f,
                            ( currentElem == 1 ? Common.M_COLOR_ORANGE : Common.M_COLOR_GRAY ) );

                if( pageNum > 1 )
                    game.DrawString14( spriteBatch, eAlignment.Right, Strings.MC_T_PrevPage,
                        CommonText.MC_T_PAGE_PREV, 0.0f,
                        ( currentElem == 0 ? Common.M_COLOR_ORANGE : Common.M_COLOR_GRAY ) );

                // Page 2 is the only page where both links are shown, so a gray slash is drawn
                // between them.
                if( pageNum == 2)
                    game.DrawString14( spriteBatch, eAlignment.Centre, "/",
                    CommonText.MC_T_PAGE_CENTRE, 0.0f, Common.M_COLOR_GRAY );

                // A pageNum outside 1 to 3 still draws the frame and counter but no page text.
                switch (pageNum)
                {
                    case 1:
                        DrawPage1();
                        break;
                    case 2:
                        DrawPage2();
                        break;
                    case 3:
                        DrawPage3();
                        break;
                }
            }
        }

        #endregion

        #endregion // Updates and Draw

        #region Menu management functions

        /// <summary>
        /// Returns previous menu to show
        /// </summary>
        public override Menu GetPreviousMenu()
        {
            // The credits menu is reset each time control returns to it.
            menuCredits.Reset();

            return menuCredits;
        }

        public override Menu ProcessInput( IInputManagerInterface inputManager, GameTime gameTimeIn )
        {
            IAudioManagerService audioService = (IAudioManagerService) game.Services.GetService( typeof(IAudioManagerService) );

            // Left and Right only move the highlight when the target link is drawn on the current
            // page.
            if (inputManager.WasPressed( eInput.Right ))
            {
                if (currentElem == 0 && pageNum < NUM_PAGES)
                {
                    currentElem = 1;
                    audioService.PlayFX( eFXSound.Move );
                }
            }
            if (inputManager.WasPressed( eInput.Left ))
            {
                if (currentElem == 1 && pageNum > 1 )
                {
                    currentElem = 0;
                    audioService.PlayFX( eFXSound.Move );
                }
            }
            // Down and Up turn the page directly and then highlight the link leading back. For
            // example, Down from page 1 to 2 sets currentElem to 0 (previous), and Up from page 3
            // to 2 sets it to 1 (next).
            if (inputManager.WasPressed( eInput.Down ))
            {
                if( pageNum < NUM_PAGES )
                {
                    pageNum++;
                    currentElem = 0;
                    audioService.PlayFX( eFXSound.Page );
                }
            }
            if (inputManager.WasPressed( eInput.Up ))
            {
                if (pageNum > 1)
                {
                    pageNum--;
                    currentElem = 1;
                    audioService.PlayFX( eFXSound.Page );
                }
            }
            // A follows the highlighted link: currentElem 0 goes back one page and 1 goes forward.
            // The switch then fixes the highlight on the end pages, where only one link exists.
            // For example, on page 2 with currentElem 0, A goes to page 1 and forces currentElem
            // to 1. When A lands on page 2, the highlight is kept.
            if (inputManager.WasPressed( eInput.A ))
            {
                pageNum = ( currentElem == 0 ? pageNum-1 : pageNum+1 );

                switch( pageNum )
                {
                    case NUM_PAGES:
                        currentElem = 0;
                        break;
                    case 1:
                        currentElem = 1;
                        break;
                }


                audioService.PlayFX( eFXSound.Page );
            }

            // Page handling runs before CheckPreviousMenu, and its result is what this method
            // returns.
            return CheckPreviousMenu( inputManager ); ;
        }

        #endregion // Menu management functions

        /// <summary>
        /// Page text carries across pages: the promo video names run from page 1 into page 2, and
        /// the band names from page 2 into page 3. Keep the numbered strings in their order across
        /// these methods.
        /// </summary>
        private void DrawPage1()
        {
            game.DrawString20( spriteBatch, eAlignment.Centre, Strings.MC_T_Translation,
                    CommonText.MC_T_TRANSLATION_TITLE, 0.0f,
                    Color.Black );

            game.DrawText( spriteBatch, eAlignment.Centre, Strings.MC_T_TranslationNames,
                CommonText.MC_T_TRANSLATION_NAMES,
                Color.Black );

            game.DrawString20( spriteBatch, eAlignment.Centre, Strings.MC_T_PromoVideo,
                CommonText.MC_T_PROMOVIDEO_TITLE, 0.0f,
                Color.Black );

            game.DrawText( spriteBatch, eAlignment.Centre, Strings.MC_T_PromoVideoNames_0,
                 CommonText.MC_T_PROMOVIDEO_NAMES_0,
                Color.Black );
        }

        private void DrawPage2()
        {
            game.DrawText( spriteBatch, eAlignment.Centre, Strings.MC_T_PromoVideoNames_1,
                 CommonText.MC_T_PROMOVIDEO_NAMES_1,
                Color.Black );

            game.DrawString24( spriteBatch, eAlignment.Centre, Strings.MC_T_BandsTitle,
                 CommonText.MC_T_BANDS_TITLE,
                 0.0f,
                Color.Black );

            game.DrawText( spriteBatch, eAlignment.Centre, Strings.MC_T_BandsNames_0,
                 CommonText.MC_T_BANDS_NAMES_0,
                Color.Black );

            game.DrawText( spriteBatch, eAlignment.Centre, Strings.MC_T_BandsNames_1,
                  CommonText.MC_T_BANDS_NAMES_1,
                Color.Black );
        }

        private void DrawPage3()
        {

            game.DrawText( spriteBatch, eAlignment.Centre, Strings.MC_T_BandsNames_2,
                CommonText.MC_T_BANDS_NAMES_2,
                Color.Black );

            game.DrawString20( spriteBatch, eAlignment.Centre, Strings.MC_T_VerySpecialThanks,
                CommonText.MC_T_SPECIAL_THANKS_TITLE, 0.0f,
                Color.Black );



            game.DrawText( spriteBatch, eAlignment.Centre, Strings.MC_T_ThanksNames,
                CommonText.MC_T_SPECIAL_THANKS_NAMES,
                Color.Black );


            game.DrawString20( spriteBatch, eAlignment.Centre, Strings.MC_T_Reviewers,
                CommonText.MC_T_REVIEWERS_TITLE, 0.0f,
                Color.Black );

            game.DrawText( spriteBatch, eAlignment.Centre, Strings.MC_T_Reviewrs_Names,
                CommonText.MC_T_REVIEWERS_NAMES,
                Color.Black );
        }
    }
}
