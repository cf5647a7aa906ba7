/*
 * Declares one enum whose sixteen members, prefixed Menu or Start, share a single set of integer
 * values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ABand
{
    public enum eTypeMenu
    {
        /// <summary>
        /// First and with no explicit value, this is 0, the default of any unassigned eTypeMenu.
        /// </summary>
        MenuFrontEnd,
        MenuPause,
        MenuMain,
        MenuDrumSelect,
        MenuCredits,
        MenuStage,
        MenuSchoolStyle,
        MenuGarage,
        MenuRecordStudio,
        /// <summary>
        /// Values run on from the Menu members, so this is 9; inserting a member earlier shifts
        /// every later value.
        /// </summary>
        StartArcade,
        StartSolo,
        StartJamSession,
        StartRecord,
        StartLoadSong,
        StartLessons,
        StartDegree,
    } 
}
