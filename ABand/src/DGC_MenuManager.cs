/*
 * Routes each frame either to the game or to one menu screen, using the numeric value of
 * game.gameState to decide which. The constructor builds every menu and registers the component as
 * IMenuManagerService, and LoadContent then gives all screen menus one shared SpriteBatch. While a
 * menu state is current, Update lets activeMenu read input and switches activeMenu and gameState
 * to whatever menu it returns. It then updates the menu that matches the state; outside menus only
 * the pause input is watched. Draw follows the same split, drawing either the game or that one
 * menu, then particles and the autosave indicator in every state.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    public class DGC_MenuManager : DrawableGameComponent, IMenuManagerService
    {
        #region Fields

        public const int BACKGROUND_SPEED = 1500;

        readonly List<Menu> menuList;

        MenuMain menuMain;
        MenuFrontEnd menuFrontEnd;
        MenuDrumSelect menuDrumSelect;
        MenuPause menuPause;
        MenuCredits menuCredits;
        MenuStage menuStage;
        MenuSchool menuSchool;
        MenuGarage menuGarage;
        MenuRecordStudio menuRecordStudio;

        /// <summary>
        /// The menu that receives input each frame through MenuInput. The menu that is updated and
        /// drawn is chosen from game.gameState instead, so the two must be changed together, as
        /// ActivateMenu and MenuInput do.
        /// </summary>
        Menu activeMenu;
        /// <summary>
        /// Holds the menu returned by ProcessInput during MenuInput and is set back to null at the
        /// end of every call.
        /// </summary>
        Menu newActiveMenu;

        /// <summary>
        /// Plain Menu objects returned by GetMenu for the Start* types. They have no case in
        /// UpdateMenus or DrawMenus, and UpdateGameState assigns no state for them.
        /// </summary>
        Menu startArcade;
        Menu startSolo;
        Menu startJamSession;
        Menu startRecord;
        Menu startLoadSong;
        Menu startLessons;
        Menu startDegree;

        readonly Game1 game;
        SpriteBatch spriteBatch;

        /// <summary>
        /// Set through SetPauseAble. Update only checks the pause input while this is true and no
        /// menu state is current.
        /// </summary>
        bool isPausable;

        #endregion

        #region Init

        /// <summary>
        /// The menus exist from construction, so GetMenu and the registered service can be used
        /// before LoadContent. The menus only receive their SpriteBatch in LoadContent.
        /// </summary>
        public DGC_MenuManager(Game1 game)
            : base(game)
        {
            this.game = game;
            menuList = new List<Menu>();

            CreateMenus();

            // Adding a second service of the same type to the game's service container throws, so
            // only one manager can be created per game.
            this.game.Services.AddService(typeof(IMenuManagerService), this);
        }

        protected override void LoadContent()
        {
            // One batch is shared by all screen menus, and DrawMenus wraps the active menu's Draw
            // in a single Begin/End pair on it.
            spriteBatch = new SpriteBatch(game.GraphicsDevice);
            
            menuFrontEnd.LoadContent(spriteBatch);
            menuMain.LoadContent(spriteBatch);
            menuDrumSelect.LoadContent(spriteBatch);
            menuPause.LoadContent(spriteBatch);
            menuCredits.LoadContent(spriteBatch);
            menuStage.LoadContent(spriteBatch);
            menuSchool.LoadContent(spriteBatch);
            menuGarage.LoadContent(spriteBatch);
            menuRecordStudio.LoadContent(spriteBatch);
        }

        #endregion
        
        #region Update and Draw

        public override void Update(GameTime gameTime)
        {
            // The input service is looked up every frame, so it must be registered before the
            // first Update.
            var inputManager = (IInputManagerInterface)Game.Services.GetService(typeof(IInputManagerInterface));

            // Particles advance in every state, menus and gameplay alike, before the early return
            // below.
            game.UpdateParticleManager(gameTime);

            // Outside menu states only the pause input is checked and base.Update is skipped.
            // activeMenu keeps whatever menu was last set.
            if (!IsMenuActive())
            {
                if (isPausable && inputManager.WasPressed(eInput.Pause))
                {
                    ActivatePauseMenu(gameTime);
                }
                return;
            }

            // Input comes first so that a menu switch made this frame changes gameState before
            // UpdateMenus picks which menu to update.
            MenuInput(gameTime, inputManager);
            UpdateMenus(gameTime);

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // The same state test as Update chooses between gameplay drawing and menu drawing, so
            // a state change made during Update shows on this frame's Draw.
            if (!IsMenuActive())
            {
                game.Draw(gameTime);
            }
            else
            {
                DrawMenus();
                // The playlist overlay is drawn after DrawMenus has ended its batch.
                game.DrawPlaylist(spriteBatch);
            }

            // These two are drawn on top in every state.
            game.DrawParticleManager();
            game.DrawAutoSave(gameTime);
        }

        #endregion

        #region Methods

        /// <summary>
        /// GetMenu returns null for any type it does not list, and WakeUp is then called on the
        /// result, so menu must be one of the listed types. The state is set apart from the menu,
        /// so callers must pair a menu type with the state that UpdateMenus and DrawMenus use for
        /// it.
        /// </summary>
        public void ActivateMenu(eGameState state, eTypeMenu menu)
        {
            activeMenu = GetMenu(menu);
            game.gameState = state;

            activeMenu.WakeUp();
        }

        /// <summary>
        /// Pauses the running mode and records where to return to, then switches to the pause menu.
        /// SetPausedGameType receives activeMenu while it is still the menu from before the pause;
        /// ActivateMenu replaces it only afterwards. In Lessons, for example, the lesson is paused
        /// and the pause menu gets StartLessons, the previous menu and menuSchool.
        /// </summary>
        public void ActivatePauseMenu(GameTime gameTime)
        {
            game.SetParticlesOff();
            // A state with no case here still switches to the pause menu, but without any
            // SetPausedGameType call.
            switch (game.gameState)
            {
                case eGameState.Arcade:
                    game.PauseArcade(gameTime);
                    menuPause.SetPausedGameType(eTypeMenu.StartArcade, activeMenu, menuStage);
                    break;
                case eGameState.JamSession:
                    game.PauseJam();
                    menuPause.SetPausedGameType(eTypeMenu.StartJamSession, activeMenu, menuStage);
                    break;
                case eGameState.Solo:
                    // Solo makes no pause call on the game; only the pause menu is set up.
                    menuPause.SetPausedGameType(eTypeMenu.StartSolo, activeMenu, menuStage);
                    break;
                case eGameState.Lessons:
                    game.PauseLessons(gameTime);
                    menuPause.SetPausedGameType(eTypeMenu.StartLessons, activeMenu, menuSchool);
                    break;
                case eGameState.Degree:
                    game.PauseDegree(gameTime);
                    menuPause.SetPausedGameType(eTypeMenu.StartDegree, activeMenu, menuSchool);
                    break;
                case eGameState.Record:
                    game.PauseRecording(gameTime);
                    menuPause.SetPausedGameType(eTypeMenu.StartRecord, activeMenu, menuRecordStudio);
                    break;
                case eGameState.Listen:
                    game.PauseLoading(gameTime);
                    menuPause.SetPausedGameType(eTypeMenu.StartLoadSong, activeMenu, menuRecordStudio);
                    break;
            }

            ActivateMenu(eGameState.MenuPause, eTypeMenu.MenuPause);

            var audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audio.PlayFX(eFXSound.Pause);
        }

        /// <summary>
        /// Reset runs after ActivateMenu, so it acts on a menu whose WakeUp has already run.
        /// </summary>
        public void ActivateSchoolMenu()
        {
            ActivateMenu(eGameState.MenuSchool, eTypeMenu.MenuSchoolStyle);
            menuSchool.Reset();
        }

        /// <summary>
        /// Maps a type to its menu object. The Start* types map to the plain Menu objects from
        /// CreateMenus, and an unlisted type gives null.
        /// </summary>
        public Menu GetMenu(eTypeMenu type)
        {
            switch (type)
            {
                case eTypeMenu.MenuMain:
                    return menuMain;
                case eTypeMenu.StartArcade:
                    return startArcade;
                case eTypeMenu.StartSolo:
                    return startSolo;
                case eTypeMenu.StartJamSession:
                    return startJamSession;
                case eTypeMenu.StartRecord:
                    return startRecord;
                case eTypeMenu.StartLoadSong:
                    return startLoadSong;
                case eTypeMenu.StartLessons:
                    return startLessons;
                case eTypeMenu.StartDegree:
                    return startDegree;
                case eTypeMenu.MenuStage:
                    return menuStage;
                case eTypeMenu.MenuPause:
                    return menuPause;
                case eTypeMenu.MenuSchoolStyle:
                    return menuSchool;
                case eTypeMenu.MenuRecordStudio:
                    return menuRecordStudio;
                case eTypeMenu.MenuGarage:
                    return menuGarage;
                case eTypeMenu.MenuCredits:
                    return menuCredits;
                case eTypeMenu.MenuDrumSelect:
                    return menuDrumSelect;
                case eTypeMenu.MenuFrontEnd:
                    return menuFrontEnd;
                default:
                    return null;
            }
        }

        public void SetPauseAble(bool isAble)
        {
            isPausable = isAble;
        }

        #endregion
        
        #region Private

        /// <summary>
        /// Updates only the one screen menu tied to the current state. A state with no case here
        /// updates nothing.
        /// </summary>
        void UpdateMenus(GameTime gameTime)
        {
            switch (game.gameState)
            {
                case eGameState.MenuMain:
                    menuMain.Update(gameTime);
                    break;
                case eGameState.MenuPause:
                    menuPause.Update(gameTime);
                    break;
                case eGameState.MenuSchool:
                    menuSchool.Update(gameTime);
                    break;
                case eGameState.MenuStage:
                    menuStage.Update(gameTime);
                    break;
                case eGameState.MenuGarage:
                    menuGarage.Update(gameTime);
                    break;
                case eGameState.MenuRecordStudio:
                    menuRecordStudio.Update(gameTime);
                    break;
                case eGameState.MenuCredits:
                    menuCredits.Update(gameTime);
                    break;
                case eGameState.MenuDrumSelect:
                    menuDrumSelect.Update(gameTime);
                    break;
                case eGameState.MenuFrontEnd:
                    menuFrontEnd.Update(gameTime);
                    break;
            }
        }

        /// <summary>
        /// The back buffer is cleared after Begin. With Deferred sorting no sprite is sent to the
        /// device before End, so the clear does not erase anything drawn in this batch.
        /// </summary>
        void DrawMenus()
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            spriteBatch.GraphicsDevice.Clear(Color.Black);

            switch (game.gameState)
            {
                case eGameState.MenuMain:
                    menuMain.Draw();
                    break;
                case eGameState.MenuPause:
                    menuPause.Draw();
                    break;
                case eGameState.MenuSchool:
                    menuSchool.Draw();
                    break;
                case eGameState.MenuStage:
                    menuStage.Draw();
                    break;
                case eGameState.MenuGarage:
                    menuGarage.Draw();
                    break;
                case eGameState.MenuRecordStudio:
                    menuRecordStudio.Draw();
                    break;
                case eGameState.MenuCredits:
                    menuCredits.Draw();
                    break;
                case eGameState.MenuDrumSelect:
                    menuDrumSelect.Draw();
                    break;
                case eGameState.MenuFrontEnd:
                    menuFrontEnd.Draw();
                    break;
            }

            spriteBatch.End();
        }

        /// <summary>
        /// Menu handling depends on the numeric order of eGameState: any state whose value is 8 or
        /// more counts as a menu. Menu states must therefore sit at or above that value and
        /// gameplay states below it.
        /// </summary>
        bool IsMenuActive()
        {
            return (int)game.gameState >= 8;
        }

        /// <summary>
        /// If ProcessInput returns null, the current menu stays. If it returns a different menu,
        /// IsMenuActive is tested again, because ProcessInput may have moved the game out of menu
        /// states; only in that case are gameState and WakeUp skipped. In every branch the returned
        /// menu becomes activeMenu, so a menu returned after the game has left menus is stored
        /// without WakeUp.
        /// </summary>
        void MenuInput(GameTime gameTime, IInputManagerInterface inputManager)
        {
            newActiveMenu = activeMenu.ProcessInput(inputManager, gameTime);

            if (newActiveMenu == null)
            {
                newActiveMenu = activeMenu;
            }
            else if (newActiveMenu != activeMenu && IsMenuActive())
            {
                UpdateGameState(newActiveMenu);
                newActiveMenu.WakeUp();
            }
            activeMenu = newActiveMenu;
            newActiveMenu = null;
        }

        /// <summary>
        /// Maps a menu object back to its state by reference. The second if chain is separate from
        /// the first, but no menu matches in both, so at most one assignment happens. Any menu not
        /// listed, such as the Start* objects, leaves gameState unchanged.
        /// </summary>
        void UpdateGameState(Menu newMenu)
        {
            if (newMenu == menuMain)
            {
                game.gameState = eGameState.MenuMain;
            }
            else if (newMenu == menuStage)
            {
                game.gameState = eGameState.MenuStage;
            }
            else if (newMenu == menuRecordStudio)
            {
                game.gameState = eGameState.MenuRecordStudio;
            }
            else if (newMenu == menuSchool)
            {
                game.gameState = eGameState.MenuSchool;
            }
            else if (newMenu == menuPause)
            {
                game.gameState = eGameState.MenuPause;
            }
            else if (newMenu == menuGarage)
            {
                game.gameState = eGameState.MenuGarage;
            }
            else if (newMenu == menuCredits)
            {
                game.gameState = eGameState.MenuCredits;
            }

            if (newMenu == menuFrontEnd)
            {
                game.gameState = eGameState.MenuFrontEnd;
            }
            else if (newMenu == menuDrumSelect)
            {
                game.gameState = eGameState.MenuDrumSelect;
            }
        }

        /// <summary>
        /// Each Start* entry is its own Menu instance, so the references returned by GetMenu differ
        /// from one another when MenuInput compares menus.
        /// </summary>
        void CreateMenus()
        {
            startArcade = new Menu(game, 0);
            startSolo = new Menu(game, 0);
            startJamSession = new Menu(game, 0);
            startRecord = new Menu(game, 0);
            startLoadSong = new Menu(game, 0);
            startLessons = new Menu(game, 0);
            startDegree = new Menu(game, 0);

            menuFrontEnd = new MenuFrontEnd(game);
            menuMain = new MenuMain(game);
            menuDrumSelect = new MenuDrumSelect(game);
            menuPause = new MenuPause(game);
            menuCredits = new MenuCredits(game);
            menuStage = new MenuStage(game);
            menuSchool = new MenuSchool(game);
            menuGarage = new MenuGarage(game);
            menuRecordStudio = new MenuRecordStudio(game);

            menuList.Add(menuFrontEnd);
            menuList.Add(menuMain);
            menuList.Add(menuDrumSelect);
            menuList.Add(menuPause);
            menuList.Add(menuCredits);
            menuList.Add(menuStage);
            menuList.Add(menuSchool);
            menuList.Add(menuGarage);
            menuList.Add(menuRecordStudio);

            // gameState is not set here, so this menu only receives input once other code puts the
            // game in a menu state.
            activeMenu = menuDrumSelect;
        }

        #endregion
    }
}
