/*
 * Lets the player build an ordered playlist from the unlocked jam loops, using two lists side by
 * side: the unlocked loops on the left and the chosen loop indices, in play order, on the right.
 * Focus works at two levels. currentElement picks between the loop list (0), the playlist (1) and
 * a confirm entry below them (2), while isLoopActive or isPlaylistActive marks that the cursor has
 * entered one of the lists. ProcessInput sends each frame to ProcessInputElements or
 * ProcessInputInsideList according to that mode, and Draw paints the same state. LoadContent must
 * run before Draw, and Initialize sets the unlocked count, which is 2 until then.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    class MenuMultipleList
    {
        #region Fields

        /// <summary>
        /// Vertical distance in pixels between rows, used by both lists.
        /// </summary>
        const int LIST_SEPARATION = 23;

        readonly Game1 game;

        SpriteBatch spriteBatch;

        string[] loopNames;

        /// <summary>
        /// When true, Down reaches the confirm entry even with an empty playlist; otherwise at
        /// least one loop must be picked first.
        /// </summary>
        readonly bool allowsEmptyList;

        /// <summary>
        /// 0 is the loop list, 1 the playlist and 2 the confirm entry; ProcessInput returns this
        /// value to the caller.
        /// </summary>
        int currentElement;
        /// <summary>
        /// Cursor inside the loop list: a loop index below numUnlockedLoops.
        /// </summary>
        int currentLoopIndex;
        /// <summary>
        /// Cursor inside the playlist: a position in currentPlaylist, not a loop index.
        /// </summary>
        int currentPlaylistIndex;

        /// <summary>
        /// No method here sets both flags true at once. When both are false, focus moves between
        /// the three elements.
        /// </summary>
        bool isLoopActive;
        bool isPlaylistActive;

        /// <summary>
        /// Used until Initialize reads the profile. It bounds the loop cursor, the scans for free
        /// loops, the full-playlist checks and the number of named rows drawn.
        /// </summary>
        int numUnlockedLoops = 2;

        /// <summary>
        /// Loop indices in play order. Each single add is guarded by IsElementSelected, and
        /// SelectAll adds only missing indices, so each index appears at most once.
        /// </summary>
        readonly List<int> currentPlaylist = new List<int>();

        readonly Vector2 list1Position = Vector2.Zero;
        readonly Vector2 list2Position = Vector2.Zero;
        readonly Vector2 selectAllPosition = Vector2.Zero;
        readonly Vector2 randomPosition = Vector2.Zero;
        readonly Vector2 buttonXPosition = Vector2.Zero;
        readonly Vector2 buttonYPosition = Vector2.Zero;

        #endregion

        #region Init

        /// <summary>
        /// Positions are stored as given. The lists grow downward from position1 and position2, and
        /// DrawOptions places the X and Y button icons and their labels at the others.
        /// </summary>
        public MenuMultipleList(Game1 game, Vector2 position1, Vector2 position2, Vector2 selectAll, Vector2 random, Vector2 buttonX, Vector2 buttonY, bool allowsEmptyList)
        {
            this.game = game;
            list1Position = position1;
            list2Position = position2;
            selectAllPosition = selectAll;
            randomPosition = random;
            buttonXPosition = buttonX;
            buttonYPosition = buttonY;
            this.allowsEmptyList = allowsEmptyList;
        }

        /// <summary>
        /// Loop names are read once. They are looked up by loop index, so the array needs at least
        /// numUnlockedLoops entries.
        /// </summary>
        public void LoadContent(SpriteBatch newSpriteBatch)
        {
            spriteBatch = newSpriteBatch;
            var audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            loopNames = audio.GetLoopNames();
        }

        /// <summary>
        /// Can be called again to pick up a new unlock count; existing playlist entries are kept.
        /// </summary>
        public void Initialize()
        {
            var profile = (IProfileService)game.Services.GetService(typeof(IProfileService));
            numUnlockedLoops = profile.GetNumUnlockedLoops();
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// startPlaying is written only when no list is entered, and it is true only on the frame A
        /// confirms element 2. In every other case the caller's value is left as it was.
        /// </summary>
        public int ProcessInput(IInputManagerInterface inputManager, ref bool startPlaying)
        {
            if (!isLoopActive && !isPlaylistActive)
            {
                startPlaying = ProcessInputElements(inputManager);
            }
            else
            {
                ProcessInputInsideList(inputManager);
            }

            return currentElement;
        }

        /// <summary>
        /// Draws the loop list, the playlist and then the button hints into the batch from
        /// LoadContent, which must already be between Begin and End.
        /// </summary>
        public void Draw(SpriteSheet.SpriteSheetObj spriteSheet, ButtonHelper buttonHelper, int lockIndex)
        {
            DrawLoopList(spriteSheet, lockIndex);
            DrawPlaylist();
            DrawOptions(spriteSheet, buttonHelper);
        }

        #endregion

        #region Methods
        
        public int GetNumItemsSelected()
        {
            return currentPlaylist.Count;
        }

        /// <summary>
        /// Returns a copy in play order, so the caller can keep it after the playlist changes.
        /// </summary>
        public int[] GetItemsSelected()
        {
            var items = new int[currentPlaylist.Count];
            for (var index = 0; index < currentPlaylist.Count; index++)
            {
                items[index] = currentPlaylist[index];
            }

            return items;
        }

        /// <summary>
        /// Clears the playlist and leaves both lists; numUnlockedLoops is kept.
        /// </summary>
        public void Reset()
        {
            currentElement = 0;
            currentLoopIndex = 0;
            currentPlaylistIndex = 0;

            currentPlaylist.Clear();

            isLoopActive = false;
            isPlaylistActive = false;
        }

        public bool IsAListActive()
        {
            return isLoopActive || isPlaylistActive;
        }

        public bool IsLoopActive()
        {
            return isLoopActive;
        }

        public bool IsPlaylistActive()
        {
            return isPlaylistActive;
        }

        public int GetLoopIndex()
        {
            return currentLoopIndex;
        }

        #endregion

        #region Private

        /// <summary>
        /// Each direction is tested in turn, so presses in the same frame combine. Right goes to
        /// the playlist only if it has entries, and Left goes to the loop list only while some loop
        /// is unpicked. Up from the confirm entry goes to the loop list if a loop is still free,
        /// otherwise to the playlist. A on the confirm entry returns at once, so X and Y are not
        /// handled in that frame.
        /// </summary>
        bool ProcessInputElements(IInputManagerInterface inputManager)
        {
            var audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));

            var oldIndex = currentElement;

            if (inputManager.WasPressed(eInput.Right))
            {
                currentElement = GetNumItemsSelected() > 0 ? 1 : currentElement;
            }

            if (inputManager.WasPressed(eInput.Left))
            {
                currentElement = GetNumItemsSelected() < numUnlockedLoops ? 0 : currentElement;
            }

            if (inputManager.WasPressed(eInput.Down))
            {
                if (allowsEmptyList)
                {
                    currentElement = 2;
                }
                else
                {
                    currentElement = GetNumItemsSelected() > 0 ? 2 : currentElement;
                }
            }

            if (inputManager.WasPressed(eInput.Up) && currentElement == 2)
            {
                currentElement = GetNumItemsSelected() < numUnlockedLoops ? 0 : 1;
            }

            if (oldIndex != currentElement)
            {
                // The move sound plays only when focus actually changed.
                audio.PlayMenuMoveList();
            }

            if (inputManager.WasPressed(eInput.A))
            {
                switch (currentElement)
                {
                    // Entering a list keeps the cursor where it was last left.
                    case 0:
                        audio.PlayMenuAdd();
                        isLoopActive = true;
                        break;
                    case 1:
                        audio.PlayMenuAdd();
                        isPlaylistActive = true;
                        break;
                    case 2:
                        audio.PlayMenuEnter();
                        return true;
                }
            }

            // X toggles. While loops are still free it appends them all and focuses the playlist;
            // once every loop is picked it clears the list, and RemoveAll also moves focus back to
            // element 0.
            if (inputManager.WasPressed(eInput.X))
            {
                if (GetNumItemsSelected() < numUnlockedLoops)
                {
                    SelectAll();
                    currentElement = 1;
                    audio.PlayMenuAdd();
                }
                else
                {
                    RemoveAll();
                    audio.PlayMenuRemove();
                }
            }

            // Shuffling needs at least two entries.
            if (inputManager.WasPressed(eInput.Y) && currentPlaylist.Count > 1)
            {
                audio.PlayMenuAdd();
                RandomizeList();
            }

            return false;
        }

        /// <summary>
        /// Most actions here end by stopping the jam loop preview and resuming the playlist. A
        /// preview started with Y therefore lasts only until the next move, add, remove, back or X.
        /// </summary>
        void ProcessInputInsideList(IInputManagerInterface inputManager)
        {
            var audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));

            if (inputManager.WasPressed(eInput.Down))
            {
                if (isLoopActive)
                {
                    // Moves down with wrap past the last unlocked loop, then skips loops already
                    // in the playlist. Example with 4 loops and playlist {1, 2}: cursor 0 moves to
                    // 1, which is picked, so the scan tries 2 (picked) and then 3, and the cursor
                    // lands on 3. If the scan comes full circle without a free loop, the cursor
                    // goes to 0.
                    currentLoopIndex = currentLoopIndex >= numUnlockedLoops - 1 ? 0 : currentLoopIndex + 1;
                    if (IsElementSelected(currentLoopIndex))
                    {
                        var tempIndex = currentLoopIndex == numUnlockedLoops - 1 ? 0 : currentLoopIndex + 1;
                        while (tempIndex != currentLoopIndex)
                        {
                            if (!IsElementSelected(tempIndex))
                            {
                                break;
                            }

                            tempIndex = tempIndex == numUnlockedLoops - 1 ? 0 : tempIndex + 1;
                        }
                        currentLoopIndex = tempIndex == currentLoopIndex ? 0 : tempIndex;
                    }

                    audio.StopJamLoop();
                    audio.SetPlaylistState(ePlaylistState.Resume);
                }
                else if (isPlaylistActive)
                {
                    // Wraps at the end of the playlist.
                    currentPlaylistIndex = currentPlaylistIndex >= currentPlaylist.Count - 1 ? 0 : currentPlaylistIndex + 1;

                    audio.StopJamLoop();
                    audio.SetPlaylistState(ePlaylistState.Resume);
                }
                audio.PlayMenuMoveList();
            }

            if (inputManager.WasPressed(eInput.Up))
            {
                if (isLoopActive)
                {
                    // Works like Down but scans backward: from 0 the cursor wraps to the last
                    // unlocked loop. A full circle without a free loop also ends at 0.
                    currentLoopIndex = currentLoopIndex <= 0 ? numUnlockedLoops - 1 : currentLoopIndex - 1;
                    if (IsElementSelected(currentLoopIndex))
                    {
                        var tempIndex = currentLoopIndex == 0 ? numUnlockedLoops - 1 : currentLoopIndex - 1;
                        while (tempIndex != currentLoopIndex)
                        {
                            if (!IsElementSelected(tempIndex))
                            {
                                break;
                            }

                            tempIndex = tempIndex == 0 ? numUnlockedLoops - 1 : tempIndex - 1;
                        }
                        currentLoopIndex = tempIndex == currentLoopIndex ? 0 : tempIndex;
                    }

                    audio.StopJamLoop();
                    audio.SetPlaylistState(ePlaylistState.Resume);
                }
                else if (isPlaylistActive)
                {
                    currentPlaylistIndex = currentPlaylistIndex <= 0 ? currentPlaylist.Count - 1 : currentPlaylistIndex - 1;

                    audio.StopJamLoop();
                    audio.SetPlaylistState(ePlaylistState.Resume);
                }
                audio.PlayMenuMoveList();
            }

            // Right moves from the loop list to the playlist only when the playlist has entries.
            // Because that is checked first, currentElement always becomes 1 here, and the
            // playlist cursor keeps its old position.
            if (inputManager.WasPressed(eInput.Right) && isLoopActive && currentPlaylist.Count > 0)
            {
                currentElement = GetNumItemsSelected() > 0 ? 1 : currentElement;

                isPlaylistActive = true;
                isLoopActive = false;

                audio.StopJamLoop();
                audio.PlayMenuMoveList();
            }

            // Left moves back to the loop list only while some loop is still free, mirroring
            // Right.
            if (inputManager.WasPressed(eInput.Left) && isPlaylistActive && currentPlaylist.Count < numUnlockedLoops)
            {
                currentElement = GetNumItemsSelected() < numUnlockedLoops ? 0 : currentElement;

                isLoopActive = true;
                isPlaylistActive = false;

                audio.StopJamLoop();
                audio.PlayMenuMoveList();
            }

            if (inputManager.WasPressed(eInput.A))
            {
                // Adds the loop under the cursor once, then moves the cursor forward to the next
                // free loop. Example with 2 loops, playlist [0] and cursor 1: loop 1 is appended,
                // the scan checks 0 (picked) and comes back to 1, so the cursor resets to 0. The
                // playlist now holds every loop, so the loop list is left and focus goes to
                // element 1.
                if (isLoopActive)
                {
                    if (!IsElementSelected(currentLoopIndex))
                    {
                        currentPlaylist.Add(currentLoopIndex);

                        var tempIndex = currentLoopIndex == numUnlockedLoops - 1 ? 0 : currentLoopIndex + 1;
                        while (tempIndex != currentLoopIndex)
                        {
                            if (!IsElementSelected(tempIndex))
                            {
                                break;
                            }

                            tempIndex = tempIndex == numUnlockedLoops - 1 ? 0 : tempIndex + 1;
                        }

                        currentLoopIndex = tempIndex == currentLoopIndex ? 0 : tempIndex;

                        if (currentPlaylist.Count == numUnlockedLoops)
                        {
                            isLoopActive = false;
                            currentElement = 1;
                        }

                        audio.PlayMenuAdd();
                    }
                }
                else if (isPlaylistActive)
                {
                    // Removes the entry under the cursor. For example, [3, 0, 2] with cursor 2
                    // becomes [3, 0] and the cursor steps back to 1. Removing the only entry
                    // leaves the list and focuses the loop list.
                    if (currentPlaylistIndex < currentPlaylist.Count)
                    {
                        currentPlaylist.RemoveAt(currentPlaylistIndex);
                        if (currentPlaylist.Count == 0)
                        {
                            isPlaylistActive = false;
                            currentElement = 0;
                        }
                        else if (currentPlaylistIndex > currentPlaylist.Count - 1)
                        {
                            currentPlaylistIndex--;
                        }

                        audio.PlayMenuRemove();
                    }
                }
                // Runs on every A press, even when nothing was added or removed.
                audio.StopJamLoop();
                audio.SetPlaylistState(ePlaylistState.Resume);
            }

            // B leaves the entered list without changing the playlist, and currentElement stays on
            // that list.
            if (inputManager.WasPressed(eInput.B))
            {
                if (isLoopActive)
                {
                    isLoopActive = false;

                    audio.StopJamLoop();
                    audio.SetPlaylistState(ePlaylistState.Resume);
                }
                else if (isPlaylistActive)
                {
                    isPlaylistActive = false;

                    audio.StopJamLoop();
                    audio.SetPlaylistState(ePlaylistState.Resume);
                }
                audio.PlayMenuRemove();
            }

            // The same toggle as in ProcessInputElements. Select-all also leaves the loop list and
            // focuses element 1, and remove-all leaves the playlist.
            if (inputManager.WasPressed(eInput.X))
            {
                if (GetNumItemsSelected() < numUnlockedLoops)
                {
                    SelectAll();
                    isLoopActive = false;
                    currentElement = 1;
                    audio.PlayMenuAdd();
                }
                else
                {
                    RemoveAll();
                    isPlaylistActive = false;
                    audio.PlayMenuRemove();
                }
                audio.StopJamLoop();
                audio.SetPlaylistState(ePlaylistState.Resume);
            }

            if (inputManager.WasPressed(eInput.Y))
            {
                // Previews the loop under the cursor with the volume set to 0.5 and the playlist
                // muted. The preview ends at the next action that calls StopJamLoop.
                if (isLoopActive)
                {
                    audio.SetVolume(0.5f);
                    audio.SetPlaylistState(ePlaylistState.Mute);
                    audio.PreviewJamLoop(currentLoopIndex);
                }
                else
                {
                    if (currentPlaylist.Count > 1)
                    {
                        RandomizeList();
                    }
                }
                audio.PlayMenuAdd();
            }
        }

        /// <summary>
        /// Draws one row per unlocked loop, then a lock icon and the locked label for each
        /// remaining row up to 10. With 3 unlocked loops, rows 3 to 9 show as locked; with 10 or
        /// more, no locked rows are drawn.
        /// </summary>
        void DrawLoopList(SpriteSheet.SpriteSheetObj spriteSheet, int lockIndex)
        {
            var tempPosition = list1Position;
            var index = 0;

            for (; index < numUnlockedLoops; index++)
            {
                Color color;
                // Outside the list, the whole column shares one color that shows whether element 0
                // has focus. Inside it, the cursor row is orange, picked loops gray and free loops
                // light gray.
                if (!isLoopActive)
                {
                    color = currentElement == 0 ? Common.M_COLOR_ORANGE : Common.M_COLOR_GRAY;
                }
                else
                {
                    color = currentLoopIndex == index ? Common.M_COLOR_ORANGE : (IsElementSelected(index) ? Common.M_COLOR_GRAY : Common.M_COLOR_LIGHTGRAY);
                }

                game.DrawString14(spriteBatch, eAlignment.Centre, loopNames[index], tempPosition, 0, color);
                tempPosition.Y += LIST_SEPARATION;
            }

            for (; index < 10; index++)
            {
                var tempLockPosition = tempPosition;
                // The lock icon is drawn 60 pixels left of the label position at 0.6 scale.
                tempLockPosition.X -= 60;
                spriteBatch.Draw(spriteSheet.GetSingleTexture, tempLockPosition, spriteSheet.GetSpritePosition(lockIndex), Color.White, 0f,
                                 Vector2.Zero, 0.6f, SpriteEffects.None, 0);

                game.DrawString14(spriteBatch, eAlignment.Centre, Strings.Common_Locked, tempPosition, 0, Common.M_COLOR_GRAY);
                tempPosition.Y += LIST_SEPARATION;
            }
        }

        /// <summary>
        /// Rows are drawn in play order, and each entry's loop index is used to find its name. The
        /// colors follow the same focus rules as the loop list.
        /// </summary>
        void DrawPlaylist()
        {
            var tempPosition = list2Position;
            for (var index = 0; index < currentPlaylist.Count; index++)
            {
                var color = isPlaylistActive ? (currentPlaylistIndex == index ? Common.M_COLOR_ORANGE : Common.M_COLOR_LIGHTGRAY) : (currentElement == 1 ? Common.M_COLOR_ORANGE : Common.M_COLOR_GRAY);
                var position = currentPlaylist[index];

                game.DrawString14(spriteBatch, eAlignment.Centre, loopNames[position], tempPosition, 0, color);
                tempPosition.Y += LIST_SEPARATION;
            }
        }

        /// <summary>
        /// The Y hint reads Listen inside the loop list and Random when the playlist has two or
        /// more entries, matching what Y does. The X label uses the same count test as the X
        /// toggle.
        /// </summary>
        void DrawOptions(SpriteSheet.SpriteSheetObj spriteSheet, ButtonHelper buttonHelper)
        {
            if (isLoopActive)
            {
                buttonHelper.DrawButton(spriteBatch, spriteSheet, eButtonType.Y, buttonYPosition, 0.3f);
                game.DrawString14(spriteBatch, eAlignment.Left, Strings.Common_Listen, randomPosition, 0, Common.M_COLOR_GRAY);
            }
            else if (currentPlaylist.Count > 1)
            {
                buttonHelper.DrawButton(spriteBatch, spriteSheet, eButtonType.Y, buttonYPosition, 0.3f);
                game.DrawString14(spriteBatch, eAlignment.Left, Strings.MST_J_Random, randomPosition, 0, Common.M_COLOR_GRAY);
            }

            buttonHelper.DrawButton(spriteBatch, spriteSheet, eButtonType.X, buttonXPosition, 0.3f);
            game.DrawString14(spriteBatch, eAlignment.Left, currentPlaylist.Count < numUnlockedLoops ? Strings.MST_J_SelectAll : Strings.MST_J_RemoveAll, selectAllPosition, 0, Common.M_COLOR_GRAY);
        }

        /// <summary>
        /// Appends free loops in ascending index order after the existing entries; for example, [2]
        /// with 4 loops becomes [2, 0, 1, 3].
        /// </summary>
        void SelectAll()
        {
            for (var index = 0; index < numUnlockedLoops; index++)
            {
                if (!IsElementSelected(index))
                {
                    currentPlaylist.Add(index);
                }
            }
        }

        /// <summary>
        /// Also resets every cursor and sets focus to element 0. Unlike Reset, it leaves the list
        /// flags to the caller.
        /// </summary>
        void RemoveAll()
        {
            currentElement = 0;
            currentLoopIndex = 0;
            currentPlaylistIndex = 0;

            currentPlaylist.Clear();
        }

        /// <summary>
        /// Each pass takes out the entry at index and inserts it at a position from
        /// MoreMathHelper.GetRandomInteger. Values are unique, so Remove by value takes out exactly
        /// that entry, and the count is the same after every pass.
        /// </summary>
        void RandomizeList()
        {
            for (var index = 0; index < currentPlaylist.Count; index++)
            {
                var index1 = MoreMathHelper.GetRandomInteger(currentPlaylist.Count - 1);
                var value = currentPlaylist[index];
                currentPlaylist.Remove(currentPlaylist[index]);
                currentPlaylist.Insert(index1, value);
            }
        }

        /// <summary>
        /// A linear search that also serves as the duplicate guard for adds.
        /// </summary>
        bool IsElementSelected(int item)
        {
            return currentPlaylist.Contains(item);
        }
        
        #endregion
    }
}
