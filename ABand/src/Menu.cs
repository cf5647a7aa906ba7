/*
 * Base menu screen. WakeUp marks it Starting, and Update moves Starting to Active and Ending to
 * Inactive, one frame each. ProcessInput returns the menu that should be current next: this one,
 * unless B leads back through Reset and GetPreviousMenu. Subclasses add linked menus with
 * AddMenuItem, whose list index matches selectedItem, and draw with a sprite sheet that
 * LoadContent is given or loads.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using SpriteSheet;

namespace ABand
{
    public class Menu
    {
        //enum
        protected enum eWindowState
        {
            Starting, Active, Ending, Inactive
        }

        /// <summary>
        /// Holds the menu an entry leads to; SetItemLink can replace the link later.
        /// </summary>
        protected class MenuItem
        {
            public Menu itemLink;

            public MenuItem(Menu itemLink)
            {
                this.itemLink = itemLink;
            }

            public void SetLink(Menu link)
            {
                this.itemLink = link;
            }
        }

        //objects
        protected readonly Game1 game;
        protected int selectedItem;
        protected SpriteSheetObj spriteSheet;
        protected SpriteBatch spriteBatch;
        protected readonly ButtonHelper buttonHelper;
        /// <summary>
        /// A new menu stays Inactive until WakeUp is called.
        /// </summary>
        protected eWindowState windowState = eWindowState.Inactive;
        protected readonly List<MenuItem> itemList = new List<MenuItem>();

        public Menu(Game1 game, int buttonIndex)
        {
            this.game = game;
            this.buttonHelper = new ButtonHelper(buttonIndex);
        }

        public virtual void LoadContent(SpriteBatch spriteBatchIn, SpriteSheetObj spriteSheetIn)
        {
            this.spriteSheet = spriteSheetIn;
            this.spriteBatch = spriteBatchIn;
        }

        protected void LoadContent(SpriteBatch spriteBatchIn, string xmlDirectory)
        {
            this.spriteSheet = game.Content.Load<SpriteSheetObj>(xmlDirectory);
            this.spriteBatch = spriteBatchIn;
        }

        public virtual void Update(GameTime gameTime)
        {
            // Each transitional state lasts for one Update, so a subclass that checks Starting
            // before calling base.Update sees it on exactly one frame.
            switch (windowState)
            {
                case eWindowState.Starting:
                    windowState = eWindowState.Active;
                    break;

                case eWindowState.Ending:
                    windowState = eWindowState.Inactive;
                    break;
            }
        }

		public virtual void Draw()
		{
		}

        protected void AddMenuItem(Menu itemLink)
        {
            MenuItem menuItem = new MenuItem(itemLink);
            itemList.Add(menuItem);
        }

        public void WakeUp()
        {
            this.windowState = eWindowState.Starting;
        }

        public virtual void Reset()
        {
        }

        public virtual Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTime)
        {
            return CheckPreviousMenu(inputManager);
        }

        public virtual Menu GetPreviousMenu()
        {
            // By default there is no previous menu, so B keeps the current menu after resetting
            // it.
            return this;
        }

        protected virtual Menu CheckPreviousMenu(IInputManagerInterface inputManager)
        {
            if (inputManager.WasPressed(eInput.B))
            {
                IAudioManagerService audioManagerService =
                (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audioManagerService.PlayMenuBack();

                // Reset runs before GetPreviousMenu, so this menu is back in its default state
                // when it is shown again.
                Reset();
                return GetPreviousMenu();
            }

            return this;
        }

        protected void SetItemLink(int index, Menu link)
        {
            // The index follows AddMenuItem order; an index outside the list throws, as List
            // indexing does.
            this.itemList[index].SetLink(link);
        }
    }
}
