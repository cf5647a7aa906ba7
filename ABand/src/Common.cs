/*
 * Holds shared tuning numbers, content folder paths, colours and screen coordinates that the game
 * reads by name, all as members of one internal static class with no methods. Counts, times,
 * speeds, scales, sprite indices and folder paths are compile-time constants. The colours and the
 * Vector2 positions and pivot offsets are static fields, set by their initializers when the class
 * is first used. Entries are grouped by screen through their prefixes, and many groups form
 * parallel tables, such as one position per arcade band on several screens or numbered rows of
 * lights, so adding or removing an item means editing every matching table together. Nothing here
 * reads input, loads content or keeps state between frames.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ContentBeat;
using System.Xml.Serialization;

namespace ABand
{
    //------------------------------- COMMON ---------------------------------
    internal static class Common
    {
        //----------------------------- VARIOUS --------------------------------

        // Mass-Spring movements
        public const float DAMPER_OFFSET = 0.2f;
        /// <summary>
        /// Both mass-spring values are public constants, so a change reaches every place that reads
        /// them, not a single screen. C# copies constants into the reading code when it is
        /// compiled. The class is internal, so a rebuild of this assembly picks up a new value
        /// everywhere it is used.
        /// </summary>
        public const float DAMPER_SMOOTH_TIME = 0.15f;

        // Select the mode positions
        public const float MST_ARCADE_FINALY = -600;
        /// <summary>
        /// Only the arcade target is a y value; jam and solo are x values, so those two end on
        /// opposite sides, 1800 apart (1200 − (−600)). A negative value such as −600 lies left of
        /// or above the screen's top-left origin.
        /// </summary>
        public const float MST_JAM_FINALX = -600;
        public const float MST_SOLO_FINALX = 1200;
        /// <summary>
        /// Scale factors where 1 is full size. The band drawing is shown at 0.8 and the logo at
        /// 0.6.
        /// </summary>
        public const float MST_A_ARROW_SCALE = 0.8f;
        public const float MST_A_BAND_SIZE = 0.8f;
        public const float MST_A_LOGO_SIZE = 0.6f;   
        /// <summary>
        /// Vertical step between rows in the arcade list. For example, row 3 sits 3 × 40 = 120
        /// below row 0.
        /// </summary>
        public const float MST_A_LIST_SEP = 40f;
        /// <summary>
        /// A single float, not a Vector2, so it carries a horizontal amount only. At 55 it is a
        /// little more than one arcade list step of 40, so the medal offset and the row spacing are
        /// of similar size.
        /// </summary>
        public const float MST_A_MEDAL_LEFT = 55f;

        // Record Studio positions
        public const int MRS_L_NUM_SLOTS = 10;
        /// <summary>
        /// With 10 slots and a step of 79, slot index 9 sits 9 × 79 = 711 below slot 0. Changing
        /// MRS_L_NUM_SLOTS moves both the last index (count − 1) and that total span.
        /// </summary>
        public const float MRS_L_LIST_SEP = 79f;
        /// <summary>
        /// The two wheel spin rates. The fast rate is about 14 times the slow one (10 / 0.7).
        /// </summary>
        public const float MRS_WHEEL_SPEED_SLOW = 0.7f;
        public const float MRS_WHEEL_SPEED_FAST = 10f;

        // Conclusions positions
        public const float MC_BAND_SIZE = 0.3f;

        // Stage positions
        public const float ST_GAME_FEEDBACK_SPEED = 200f;

        // Modes - key values
        public const int A_NUM_SONGS = 12;
        /// <summary>
        /// Equals 3 × A_NUM_SONGS (3 × 12 = 36). Keep the ratio if the song count changes.
        /// </summary>
        public const int A_NUM_MEDALS = 36;
        /// <summary>
        /// The metronome values share one time unit with the durations next to them. Keep that unit
        /// when changing any of them.
        /// </summary>
        public const float A_METRONOME = 206f;
        /// <summary>
        /// 5500 is about 26.7 times A_METRONOME (5500 / 206). The metronome and the durations are
        /// independent numbers, so changing the metronome alone changes that ratio rather than
        /// scaling the intro with it.
        /// </summary>
        public const float A_INTRO_DURATION = 5500f;
        /// <summary>
        /// The game over time is nearly twice the intro (10000 against 5500) and about 8.3 times
        /// A_SKULL_FAIL_TIME (10000 / 1200).
        /// </summary>
        public const float A_GAMEOVER_DURATION = 10000f;
        /// <summary>
        /// Time a fail stays on the counter, in the same unit as the arcade durations above.
        /// </summary>
        public const float A_SKULL_FAIL_TIME = 1200f;

        /// <summary>
        /// Number of jam loops. The loop counter drawn at MST_J_LOOP_COUNTER counts within this
        /// range.
        /// </summary>
        public const int J_NUM_LOOPS = 10;
        /// <summary>
        /// The jam intro is separate from A_INTRO_DURATION and less than half of it (2500 against
        /// 5500); changing one never moves the other.
        /// </summary>
        public const float J_INTRO_DURATION = 2500f;

        /// <summary>
        /// School totals. There are 27 lessons and 9 challenges, so 36 school items in all.
        /// </summary>
        public const int S_NUM_LESSONS = 27;
        /// <summary>
        /// The nine challenges match MS_L_MAX_LOGOS, the nine-logo grid, and the 27 lessons fill
        /// that grid exactly three times (27 / 9 = 3). A lesson count that is not a multiple of 9
        /// would leave the last group partly filled.
        /// </summary>
        public const int S_NUM_CHALLENGES = 9;
        /// <summary>
        /// Lesson and challenge metronome values, named L and R. They differ only slightly (335
        /// against 346).
        /// </summary>
        public const float S_L_METRONOME = 335f;
        public const float S_R_METRONOME = 346f;
        /// <summary>
        /// Must match the number of S_NOTES_n positions below, which run from 0 to 20 (21 entries).
        /// </summary>
        public const int S_NUM_DECO_NOTE = 21;

        /// <summary>
        /// The recording length cap. It is 100 times RS_INTRO_DURATION (300000 / 3000), in the same
        /// unit.
        /// </summary>
        public const float RS_MAX_RECORD_TIME = 300000f;
        public const float RS_INTRO_DURATION = 3000f;

        //---------- FEEDBACK SOUNDS ----------

        public const int NUM_CYMBALS_SOUNDS = 6;
        /// <summary>
        /// Each bank count is a size, so a zero-based bank of 5 has indices 0 to 4. An index chosen
        /// within a bank has to stay below that bank's own count, not the total.
        /// </summary>
        public const int NUM_HIHATS_SOUNDS = 5;
        public const int NUM_OVERHEAD_SOUNDS = 11;
        /// <summary>
        /// Snare is the largest bank at 14 and hi-hat the smallest at 5.
        /// </summary>
        public const int NUM_SNARE_SOUNDS = 14;
        public const int NUM_BASS_SOUNDS = 9;
        public const int NUM_TOMTOM_SOUNDS = 6;
        /// <summary>
        /// Kept as its own constant, not as a sum of the banks above. Update it by hand whenever a
        /// bank size changes.
        /// </summary>
        public const int NUM_TOTAL_SOUNDS = 40;
        /// <summary>
        /// Animal sounds are a separate count under the same heading, outside the six drum banks
        /// above.
        /// </summary>
        public const int NUM_ANIMAL_SOUNDS = 7;

        /// <summary>
        /// Player volume runs between 0.5 and 1 on the 0-to-1 audio scale. The fade speed sets how
        /// quickly the volume moves between these two limits.
        /// </summary>
        public const float FX_PL_MAX_VOLUME = 1f;
        /// <summary>
        /// The floor is half the maximum, so a volume held between these two limits never reaches
        /// 0.
        /// </summary>
        public const float FX_PL_MIN_VOLUME = 0.5f;
        /// <summary>
        /// Numerically equal to the width of the volume range (1 − 0.5 = 0.5). Applied per unit of
        /// time, it crosses from one limit to the other in exactly one unit.
        /// </summary>
        public const float FX_PL_FADESPEED = 0.5f;

        //----------------------------- DIRECTORIES --------------------------------

        // Directories
        public const string SONG_DIRECTORY = "Content\\Arcade\\";
        /// <summary>
        /// In a regular C# string each doubled backslash is one backslash, so this value reads
        /// Content\Effects\ and a file name can be appended directly. The paths are relative, with
        /// no drive or root.
        /// </summary>
        public const string EFFECTS_DIRECTORY = "Content\\Effects\\";
        /// <summary>
        /// Lessons and degree are sibling folders under Content\School\, written out separately
        /// rather than built from a shared prefix.
        /// </summary>
        public const string LESSONS_DIRECTORY = "Content\\School\\Lessons\\";
        public const string DEGREE_DIRECTORY = "Content\\School\\Degree\\";
        /// <summary>
        /// This value is the prefix of every TEXTURES_ entry below. Each of those repeats it in
        /// full instead of appending to it, so moving the texture root means editing all of them.
        /// </summary>
        public const string TEXTURES_DIRECTORY = "Content\\Textures\\HDReady\\";

        public const string TEXTURES_MENU_DIRECTORY = "Content\\Textures\\HDReady\\Menu\\";
        /// <summary>
        /// Messages is a subfolder of Menu, so this path extends TEXTURES_MENU_DIRECTORY by one
        /// level.
        /// </summary>
        public const string TEXTURES_MESSAGES_DIRECTORY = "Content\\Textures\\HDReady\\Menu\\Messages\\";
        public const string TEXTURES_ARCADE_DIRECTORY = "Content\\Textures\\HDReady\\Arcade\\";
        public const string TEXTURES_STAGE_DIRECTORY = "Content\\Textures\\HDReady\\Stage\\";
        /// <summary>
        /// This path and the next one end without a trailing backslash. Callers must add the
        /// separator before appending a file name.
        /// </summary>
        public const string TEXTURES_LESSONS_DIRECTORY = "Content\\Textures\\HDReady\\School\\Lessons";
        public const string TEXTURES_CHALLEN_DIRECTORY = "Content\\Textures\\HDReady\\School\\Challenges";
        public const string TEXTURES_SOLO_DIRECTORY = "Content\\Textures\\HDReady\\Solo\\";
        public const string TEXTURES_JAM_DIRECTORY = "Content\\Textures\\HDReady\\Jam\\";
        public const string TEXTURES_SPLASH_DIRECTORY = "Content\\Textures\\HDReady\\Splash\\";
        /// <summary>
        /// Listen and record textures both sit under a folder whose name, Record Studio, contains a
        /// space; the space is part of the path string.
        /// </summary>
        public const string TEXTURES_LISTEN_DIRECTORY = "Content\\Textures\\HDReady\\Record Studio\\Listen\\";
        public const string TEXTURES_RECORD_DIRECTORY = "Content\\Textures\\HDReady\\Record Studio\\Record\\";
        public const string TEXTURES_PARTICLE_DIRECTORY = "Content\\Textures\\HDReady\\Particles\\";

        /// <summary>
        /// Audio sits directly under Content, outside the HDReady texture tree that every TEXTURES_
        /// path shares.
        /// </summary>
        public const string AUDIO_DIRECTORY = "Content\\Audio\\";

        //----------------------------- POSITIONS --------------------------------

        //------------- COLORS -------------
        public static Color M_COLOR_BLACK_POPUP  = new Color(150, 150, 150, 255);
        /// <summary>
        /// This is 200 of 255 on each channel, about 78%, and fully opaque. M_COLOR_LIGHTGRAY below
        /// holds the same four values because its three-argument constructor sets alpha to 255, so
        /// the two compare equal.
        /// </summary>
        public static Color M_COLOR_BLACK_BUTTO  = new Color(200, 200, 200, 255);
        /// <summary>
        /// White with an alpha of 140 out of 255, about 55% opaque. It is used as a translucent
        /// wash.
        /// </summary>
        public static Color M_COLOR_BACKGROUND   = new Color(255, 255, 255, 140);
        /// <summary>
        /// These colours are static but not readonly, so an assignment anywhere in the assembly
        /// replaces the value for every later reader. Color is a struct, so copies already taken
        /// elsewhere keep the old value. The three-argument constructors in this block leave alpha
        /// at 255.
        /// </summary>
        public static Color M_COLOR_ORANGE       = new Color(255, 168 , 0);
        public static Color M_COLOR_RED          = new Color(231,   1, 3);
        public static Color M_COLOR_GREEN        = new Color( 46, 206, 20);
        /// <summary>
        /// This is 113 of 255 on each channel, about 44%, much darker than the 200 used by the
        /// light grey.
        /// </summary>
        public static Color M_COLOR_GRAY         = new Color(113, 113, 113);
        public static Color M_COLOR_LIGHTGRAY    = new Color(200, 200, 200);

        //------------- MENU BACKGROUND -------------
        public static readonly Vector2 M_BUTTON_A       = new Vector2(998, 593);
        /// <summary>
        /// The Vector2 entries are static readonly structs, so neither a field nor its X and Y can
        /// be assigned once the class has initialized; code that needs a changed position must work
        /// on a copy. B shares y 593 with A and sits 790 to its left (998 − 208).
        /// </summary>
        public static readonly Vector2 M_BUTTON_B       = new Vector2(208, 593);

        //------------- MENU DOCS SCREEN -------------
        public static readonly Vector2 MDS_MAN          = new Vector2(390, 388);
        public static readonly Vector2 MDS_TITLE        = new Vector2(374, 74);
        public static readonly Vector2 MDS_VS_SPLASH    = new Vector2(570, 256);
        /// <summary>
        /// MDS_VS_SPLASH lies 70 to the left of and 30 above this position (570, 256 against 640,
        /// 286).
        /// </summary>
        public static readonly Vector2 MDS_VS           = new Vector2(640, 286);
        public static readonly Vector2 MDS_DRUMS_GH     = new Vector2(371, 327);
        /// <summary>
        /// Entries ending in _OR, _O, _ORIG or _ORIGEN are pivot offsets inside the sprite, not
        /// screen positions. Each one pairs with the position entry just before it.
        /// </summary>
        public static readonly Vector2 MDS_DRUMS_GH_OR  = new Vector2(148, 150);
        /// <summary>
        /// Sits across the screen from MDS_DRUMS_GH (x 922 against 371) at nearly the same height
        /// (y 325 against 327).
        /// </summary>
        public static readonly Vector2 MDS_DRUMS_RB     = new Vector2(922, 325);
        /// <summary>
        /// The two drum pivots differ ((160, 149) against (148, 150)), so each image turns or
        /// scales about its own point. Copying one pivot onto the other would shift that drum on
        /// screen.
        /// </summary>
        public static readonly Vector2 MDS_DRUMS_RB_OR  = new Vector2(160, 149);

        //------------- MENU FUNCTION EXPLAINER -------------
        public static readonly Vector2 MFE_POPUP_CENTRE     = new Vector2(201, 0);
        /// <summary>
        /// Both popups start at y 0, the top edge, and sit 675 apart across (876 − 201).
        /// </summary>
        public static readonly Vector2 MFE_POPUP_RIGHT      = new Vector2(876, 0);
        /// <summary>
        /// Almost on top of M_BUTTON_A, 4 to the right and 2 higher (1002, 591 against 998, 593).
        /// </summary>
        public static readonly Vector2 MFE_SAVE_LOGO        = new Vector2(1002, 591);
        public static readonly Vector2 MFE_LINE             = new Vector2(290, 119);
        /// <summary>
        /// The logo sits 58 to the right of and 20 above MFE_LINE (348, 99 against 290, 119).
        /// </summary>
        public static readonly Vector2 MFE_LOGO             = new Vector2(348, 99);

        //------------- MENU MAIN -------------
        // Sprite indices of the main menu sheet; the button helper's sprites follow from 17.
        public const int MM_SPOTLIGHTS_DARK_INDEX   = 0;
        /// <summary>
        /// Indices run in steps of one from 0 to 16, 17 values in all. Inserting a sprite into the
        /// sheet means renumbering every later index and moving the button helper's start past the
        /// new last index.
        /// </summary>
        public const int MM_SPOTLIGHTS_SKY_INDEX    = 1;
        public const int MM_SPOTLIGHT_SMALL_INDEX   = 2;
        public const int MM_SPOTLIGHT_BIG_INDEX     = 3;
        public const int MM_REDLIGHT_INDEX          = 4;
        public const int MM_STAGE_INDEX             = 5;
        /// <summary>
        /// Each button sprite is followed directly by its ink sprite: stage 5 and 6, school 7 and
        /// 8, record 9 and 10, garage 11 and 12, staff 13 and 14. Keeping the pairs adjacent keeps
        /// every ink index at its button index plus one.
        /// </summary>
        public const int MM_STAGE_INK_INDEX         = 6;
        public const int MM_SCHOOL_INDEX            = 7;
        public const int MM_SCHOOL_INK_INDEX        = 8;
        public const int MM_RECORD_INDEX            = 9;
        public const int MM_RECORD_INK_INDEX        = 10;
        public const int MM_GARAGE_INDEX            = 11;
        public const int MM_GARAGE_INK_INDEX        = 12;
        public const int MM_STAFF_INDEX             = 13;
        public const int MM_STAFF_INK_INDEX         = 14;
        public const int MM_LOGO_INDEX              = 15;
        public const int MM_TEMPLATE_INDEX          = 16;
        // Rotation of the ink labels, inner and outer buttons.
        public const float BUTTON_INK_DEPTH_I       = -0.1f;
        /// <summary>
        /// The inner and outer values are equal in size and opposite in sign (−0.1 and 0.1).
        /// </summary>
        public const float BUTTON_INK_DEPTH_O       = 0.1f;
        public static readonly Vector2 MM_BUY_GAME          = new Vector2( 375, 540);
        public static readonly Vector2 MM_LOGO              = new Vector2(234, 94);
        public static readonly Vector2 MM_STAFF             = new Vector2( 940, 532);
        /// <summary>
        /// If passed as a SpriteBatch draw origin, the point (130, 54) inside the texture is placed
        /// at MM_STAFF, and any rotation or scale turns about that point. Each main menu button
        /// here follows the same order: position, _BUTTON_O pivot, then _INK label position.
        /// </summary>
        public static readonly Vector2 MM_STAFF_BUTTON_O    = new Vector2( 130, 54);
        /// <summary>
        /// The staff ink sits 25 to the right of and 86 above its button (965, 446 against 940,
        /// 532).
        /// </summary>
        public static readonly Vector2 MM_STAFF_INK         = new Vector2( 965, 446);
        public static readonly Vector2 MM_SCHOOL            = new Vector2( 788, 242);
        public static readonly Vector2 MM_SCHOOL_BUTTON_O   = new Vector2( 138, 94);
        /// <summary>
        /// Unlike the staff label, the school ink lies well to the left of its button, 194 across
        /// and 148 up (594, 94 against 788, 242).
        /// </summary>
        public static readonly Vector2 MM_SCHOOL_INK        = new Vector2( 594, 94);
        public static readonly Vector2 MM_STAGE             = new Vector2( 969, 297);
        public static readonly Vector2 MM_STAGE_BUTTON_O    = new Vector2( 120, 160);
        /// <summary>
        /// The stage ink sits almost straight above its button, 7 to the left and 192 up.
        /// </summary>
        public static readonly Vector2 MM_STAGE_INK         = new Vector2( 962, 105);
        public static readonly Vector2 MM_GARAGE            = new Vector2( 695, 520);
        public static readonly Vector2 MM_GARAGE_BUTTON_O   = new Vector2( 124, 72);
        public static readonly Vector2 MM_GARAGE_INK        = new Vector2( 701, 426);
        public static readonly Vector2 MM_RECORD            = new Vector2( 703, 378);
        public static readonly Vector2 MM_RECORD_BUTTON_O   = new Vector2( 140, 74);
        public static readonly Vector2 MM_RECORD_INK        = new Vector2( 710, 310);
        /// <summary>
        /// The spotlight origin pairs with the numbered small spotlights 0 to 7 that follow. The
        /// B_ORI origin pairs with the BIG ones.
        /// </summary>
        public static readonly Vector2 MM_SPOTLIGHT_S_ORI   = new Vector2( 20, 160);
        /// <summary>
        /// The eight small spotlights come partly in pairs 23 apart: 0 and 1 share y 292, and 2 and
        /// 3 share y 175. Pairs 4–5 and 6–7 are not level with each other.
        /// </summary>
        public static readonly Vector2 MM_SPOTLIGHT_S_0     = new Vector2( 40, 292);
        public static readonly Vector2 MM_SPOTLIGHT_S_1     = new Vector2( 63, 292);
        public static readonly Vector2 MM_SPOTLIGHT_S_2     = new Vector2(203, 175);
        public static readonly Vector2 MM_SPOTLIGHT_S_3     = new Vector2(226, 175);
        public static readonly Vector2 MM_SPOTLIGHT_S_4     = new Vector2(522, 422);
        public static readonly Vector2 MM_SPOTLIGHT_S_5     = new Vector2(558, 416);
        public static readonly Vector2 MM_SPOTLIGHT_S_6     = new Vector2(796, 441);
        public static readonly Vector2 MM_SPOTLIGHT_S_7     = new Vector2(863, 465);
        /// <summary>
        /// The big spotlight pivot is (80, 634) against (20, 160) for the small ones, so a rotation
        /// swings the big texture about a point 634 down from its top.
        /// </summary>
        public static readonly Vector2 MM_SPOTLIGHT_B_ORI   = new Vector2( 80, 634);
        public static readonly Vector2 MM_SPOTLIGHT_BIG_0   = new Vector2(370, 240);
        /// <summary>
        /// With x at 1086 and 1400, this spotlight and the next one sit near or past the right edge
        /// of the screen.
        /// </summary>
        public static readonly Vector2 MM_SPOTLIGHT_BIG_1   = new Vector2(1086, 634);
        public static readonly Vector2 MM_SPOTLIGHT_BIG_2   = new Vector2(1400, 374);
        /// <summary>
        /// There are 11 numbered red lights (0 to 10) and 7 tower lights (0 to 6) below, 18
        /// positions in all.
        /// </summary>
        public static readonly Vector2 MM_REDLIGHT_ORIGIN   = new Vector2( 8, 8);
        public static readonly Vector2 MM_REDLIGHT_0        = new Vector2( 16, 252);
        public static readonly Vector2 MM_REDLIGHT_1        = new Vector2(109, 184);
        public static readonly Vector2 MM_REDLIGHT_2        = new Vector2(177, 134);
        public static readonly Vector2 MM_REDLIGHT_3        = new Vector2(151, 290);
        public static readonly Vector2 MM_REDLIGHT_4        = new Vector2(138, 304);
        public static readonly Vector2 MM_REDLIGHT_5        = new Vector2(176, 356);
        public static readonly Vector2 MM_REDLIGHT_6        = new Vector2(265, 326);
        public static readonly Vector2 MM_REDLIGHT_7        = new Vector2(314, 392);
        public static readonly Vector2 MM_REDLIGHT_8        = new Vector2(474, 390);
        public static readonly Vector2 MM_REDLIGHT_9        = new Vector2(489, 389);
        public static readonly Vector2 MM_REDLIGHT_10       = new Vector2(510, 376);
        /// <summary>
        /// The tower lights alternate between a left column (x 1139 to 1149) and a right one (x
        /// 1207 to 1216) while y grows from 309 to 434, a zigzag running down the screen.
        /// </summary>
        public static readonly Vector2 MM_REDLIGHT_TOWER_0  = new Vector2(1181, 309);
        public static readonly Vector2 MM_REDLIGHT_TOWER_1  = new Vector2(1149, 342);
        public static readonly Vector2 MM_REDLIGHT_TOWER_2  = new Vector2(1207, 347);
        public static readonly Vector2 MM_REDLIGHT_TOWER_3  = new Vector2(1139, 385);
        public static readonly Vector2 MM_REDLIGHT_TOWER_4  = new Vector2(1216, 392);
        public static readonly Vector2 MM_REDLIGHT_TOWER_5  = new Vector2(1144, 429);
        public static readonly Vector2 MM_REDLIGHT_TOWER_6  = new Vector2(1212, 434);

        //------------- MENU SELECT THE MODE -------------
        public static readonly Vector2 MST_BACKGROUND           = new Vector2(78, 42);
        public static readonly Vector2 MST_ARCADE_BUTTON        = new Vector2(659, 299);
        public static readonly Vector2 MST_ARCADE_BUTTON_O      = new Vector2( 90, 126);
        /// <summary>
        /// Three spellings of the pivot suffix appear in this group alone: _O, _ORIG and _OR. A
        /// search for one spelling misses the others.
        /// </summary>
        public static readonly Vector2 MST_JAM_BUTTON           = new Vector2(351, 324);
        public static readonly Vector2 MST_JAM_BUTTON_ORIG      = new Vector2(120, 116);
        public static readonly Vector2 MST_SOLO_BUTTON          = new Vector2(1047, 271);
        public static readonly Vector2 MST_SOLO_BUTTON_OR       = new Vector2(148, 66);
        public static readonly Vector2 MST_JAM_INK              = new Vector2(271, 361);
        public static readonly Vector2 MST_ARCADE_INK           = new Vector2(529, 152);
        public static readonly Vector2 MST_SOLO_INK             = new Vector2(904, 183);
        /// <summary>
        /// The jam and arcade popups start at y 0; the solo popup starts 11 lower.
        /// </summary>
        public static readonly Vector2 MST_POPUP_SOLO           = new Vector2(668, 11);
        public static readonly Vector2 MST_POPUP_JAM            = new Vector2(24, 0);
        public static readonly Vector2 MST_POPUP_ARCADE         = new Vector2(353, 0);
        /// <summary>
        /// This pivot and MST_SPOTLIGHT_ORIG come before the twelve numbered entries they are named
        /// for, not after a single position.
        /// </summary>
        public static readonly Vector2 MST_LIGHT_ORIG           = new Vector2(60, 180);
        public static readonly Vector2 MST_SPOTLIGHT_ORIG       = new Vector2(16, 22);
        /// <summary>
        /// Twelve spotlight positions, 0 to 11, with x growing from 243 to 1052; MST_LIGHT_n below
        /// uses the same numbering.
        /// </summary>
        public static readonly Vector2 MST_SPOTLIGHT_0          = new Vector2(243, 194);
        public static readonly Vector2 MST_SPOTLIGHT_1          = new Vector2(293, 179);
        public static readonly Vector2 MST_SPOTLIGHT_2          = new Vector2(348, 166);
        public static readonly Vector2 MST_SPOTLIGHT_3          = new Vector2(497, 122);
        public static readonly Vector2 MST_SPOTLIGHT_4          = new Vector2(545, 114);
        public static readonly Vector2 MST_SPOTLIGHT_5          = new Vector2(620, 105);
        public static readonly Vector2 MST_SPOTLIGHT_6          = new Vector2(697, 105);
        public static readonly Vector2 MST_SPOTLIGHT_7          = new Vector2(790, 110);
        public static readonly Vector2 MST_SPOTLIGHT_8          = new Vector2(830, 119);
        public static readonly Vector2 MST_SPOTLIGHT_9          = new Vector2(932, 140);
        public static readonly Vector2 MST_SPOTLIGHT_10         = new Vector2(997, 143);
        public static readonly Vector2 MST_SPOTLIGHT_11         = new Vector2(1052, 156);
        /// <summary>
        /// Lights 0 to 2 form a low cluster near x 300 to 335, y 325 to 334, while 3 to 11 run
        /// along the top. From index 3 on, each MST_SPOTLIGHT_n lies 35 to 42 to the right of
        /// MST_LIGHT_n; for index 3 the gap is 497 − 458 = 39.
        /// </summary>
        public static readonly Vector2 MST_LIGHT_0              = new Vector2(323, 334);
        public static readonly Vector2 MST_LIGHT_1              = new Vector2(335, 334);
        public static readonly Vector2 MST_LIGHT_2              = new Vector2(300, 325);
        public static readonly Vector2 MST_LIGHT_3              = new Vector2(458, 135);
        public static readonly Vector2 MST_LIGHT_4              = new Vector2(505, 126);
        public static readonly Vector2 MST_LIGHT_5              = new Vector2(579, 109);
        public static readonly Vector2 MST_LIGHT_6              = new Vector2(655, 109);
        public static readonly Vector2 MST_LIGHT_7              = new Vector2(752, 95);
        public static readonly Vector2 MST_LIGHT_8              = new Vector2(795, 102);
        public static readonly Vector2 MST_LIGHT_9              = new Vector2(892, 150);
        public static readonly Vector2 MST_LIGHT_10             = new Vector2(961, 139);
        public static readonly Vector2 MST_LIGHT_11             = new Vector2(1016, 140);
        /// <summary>
        /// The three glows run left to right in the same order as the jam, arcade and solo buttons
        /// (x 257, 569, 860).
        /// </summary>
        public static readonly Vector2 MST_GLOW_JAM             = new Vector2(257, 376);
        public static readonly Vector2 MST_GLOW_ARCADE          = new Vector2(569, 319);
        public static readonly Vector2 MST_GLOW_SOLO            = new Vector2(860, 372);
        public static readonly Vector2 MST_A_STAGE              = new Vector2( 84, 108);
        /// <summary>
        /// The arcade arrows share x 340 and are 328 apart vertically (488 − 160), a little over
        /// eight MST_A_LIST_SEP steps (8 × 40 = 320).
        /// </summary>
        public static readonly Vector2 MST_A_ARROW_DOWN         = new Vector2(340, 488);
        public static readonly Vector2 MST_A_ARROW_UP           = new Vector2(340, 160);
        public static readonly Vector2 MST_A_INK_VERTICAL       = new Vector2(446, 47);
        public static readonly Vector2 MST_A_SCREEN             = new Vector2(501, 40);
        public static readonly Vector2 MST_A_MAP                = new Vector2(574, 128);
        /// <summary>
        /// One landmark for each of the 12 arcade bands on the world map. The band character, logo
        /// and gig lists below follow the same 12-band set.
        /// </summary>
        public static readonly Vector2 MST_A_LANDMARK_AUS       = new Vector2(1099, 367);
        public static readonly Vector2 MST_A_LANDMARK_BRA       = new Vector2(749, 365);
        public static readonly Vector2 MST_A_LANDMARK_UK        = new Vector2(826, 187);
        public static readonly Vector2 MST_A_LANDMARK_CHI       = new Vector2(708, 378);
        public static readonly Vector2 MST_A_LANDMARK_AFR       = new Vector2(872, 367);
        public static readonly Vector2 MST_A_LANDMARK_SPA       = new Vector2(820, 211);
        public static readonly Vector2 MST_A_LANDMARK_GER       = new Vector2(849, 188);
        public static readonly Vector2 MST_A_LANDMARK_KOR       = new Vector2(1063, 206);
        public static readonly Vector2 MST_A_LANDMARK_ITA       = new Vector2(852, 207);
        public static readonly Vector2 MST_A_LANDMARK_NY        = new Vector2(704, 222);
        public static readonly Vector2 MST_A_LANDMARK_JP        = new Vector2(1086, 228);
        public static readonly Vector2 MST_A_STAR_ORIG          = new Vector2(14, 14);
        public static readonly Vector2 MST_A_INK_LINE_0         = new Vector2(824, 442);
        public static readonly Vector2 MST_A_INK_LINE_1         = new Vector2(638, 481);
        /// <summary>
        /// A negative y places the top of this spotlight above the screen.
        /// </summary>
        public static readonly Vector2 MST_A_SPOTLIGHT          = new Vector2(840, -216);
        /// <summary>
        /// The platform's x of 853 falls inside the band character range of 848 to 939 below, and
        /// its y is at least 175 below every character position (545 − 370).
        /// </summary>
        public static readonly Vector2 MST_A_PLATFORM           = new Vector2(853, 545);
        /// <summary>
        /// Twelve band character positions, x 848 to 939 and y 325 to 370. This list, the logo list
        /// and the gig list each hold one entry per band, but the gig list swaps the order of its
        /// last two bands relative to the two lists here.
        /// </summary>
        public static readonly Vector2 MST_A_BEDFORD            = new Vector2(900, 370);
        public static readonly Vector2 MST_A_THEREBELS          = new Vector2(870, 360);
        public static readonly Vector2 MST_A_LOSROCKERS         = new Vector2(865, 325);
        public static readonly Vector2 MST_A_JAYWALKER          = new Vector2(892, 352);
        public static readonly Vector2 MST_A_FAYE               = new Vector2(937, 363);
        public static readonly Vector2 MST_A_HELLADONNA         = new Vector2(879, 345);
        public static readonly Vector2 MST_A_JUSTDAVE           = new Vector2(939, 363);
        public static readonly Vector2 MST_A_SANANDA            = new Vector2(853, 361);
        public static readonly Vector2 MST_A_NOISEAUX           = new Vector2(935, 350);
        public static readonly Vector2 MST_A_TENYEARVAMP        = new Vector2(850, 342);
        public static readonly Vector2 MST_A_REDVELVET          = new Vector2(865, 355);
        public static readonly Vector2 MST_A_IMARITONES         = new Vector2(848, 345);        
        /// <summary>
        /// Band logos lie within x 627 to 704 and y 416 to 456, below and to the left of the
        /// characters.
        /// </summary>
        public static readonly Vector2 MST_A_LOGO_BEDFORD       = new Vector2(697, 451);
        public static readonly Vector2 MST_A_LOGO_THEREBE       = new Vector2(684, 451);
        public static readonly Vector2 MST_A_LOGO_ROCKERS       = new Vector2(690, 433);
        public static readonly Vector2 MST_A_LOGO_JAYWALK       = new Vector2(704, 445);
        public static readonly Vector2 MST_A_LOGO_FAYE          = new Vector2(668, 440);
        public static readonly Vector2 MST_A_LOGO_HELLADO       = new Vector2(643, 456);
        public static readonly Vector2 MST_A_LOGO_JUSTDAV       = new Vector2(655, 449);
        public static readonly Vector2 MST_A_LOGO_SANANDA       = new Vector2(642, 416);
        public static readonly Vector2 MST_A_LOGO_NOISEAUX      = new Vector2(687, 447);
        public static readonly Vector2 MST_A_LOGO_TENYEAR       = new Vector2(632, 444);
        public static readonly Vector2 MST_A_LOGO_REDVELVET     = new Vector2(627, 451);
        public static readonly Vector2 MST_A_LOGO_IMARI         = new Vector2(662, 449);
        public static readonly Vector2 MST_A_TEXT_BOX_L         = new Vector2(175, 95);
        public static readonly Vector2 MST_A_TEXT_BOX_S         = new Vector2(205, 196);
        public static readonly Vector2 MST_A_MEDALS             = new Vector2(344, 196);
        public static readonly Vector2 MST_A_MEDALS_ORIG        = new Vector2( 18, 18);
        /// <summary>
        /// The two gig positions differ mostly across (401 and 684), while the two trial positions
        /// are 6 apart across and 158 apart down.
        /// </summary>
        public static readonly Vector2 MST_A_GIG_0              = new Vector2(401, 218);
        public static readonly Vector2 MST_A_GIG_1              = new Vector2(684, 206);
        public static readonly Vector2 MST_A_TRIAL_0            = new Vector2(458, 208);
        public static readonly Vector2 MST_A_TRIAL_1            = new Vector2(464, 366);
        /// <summary>
        /// One gig position per band, within x 480 to 527 and y 253 to 271. Names here are
        /// shortened differently from the logo and character lists, so match entries by band, not
        /// by spelling.
        /// </summary>
        public static readonly Vector2 MST_A_GIG_BEFORD         = new Vector2(496, 259);
        public static readonly Vector2 MST_A_GIG_THEREBELS      = new Vector2(485, 260);
        public static readonly Vector2 MST_A_GIG_ROCKERS        = new Vector2(527, 253);
        public static readonly Vector2 MST_A_GIG_JAYWALKER      = new Vector2(510, 257);
        public static readonly Vector2 MST_A_GIG_FAYE           = new Vector2(493, 255);
        public static readonly Vector2 MST_A_GIG_HELLADO        = new Vector2(480, 271);
        public static readonly Vector2 MST_A_GIG_JUSTDAVE       = new Vector2(489, 265);
        public static readonly Vector2 MST_A_GIG_SANANDA        = new Vector2(490, 261);
        public static readonly Vector2 MST_A_GIG_NOISEAUX       = new Vector2(512, 260);
        public static readonly Vector2 MST_A_GIG_TENYEAR        = new Vector2(495, 260);
        public static readonly Vector2 MST_A_GIG_IMARI          = new Vector2(498, 260);
        public static readonly Vector2 MST_A_GIG_REDVELVET      = new Vector2(495, 270);
        public static readonly Vector2 MST_J_BAND               = new Vector2(966, 319);
        public static readonly Vector2 MST_J_TEXT_TITLE         = new Vector2(249, 130);
        public static readonly Vector2 MST_J_ARROW_RIGHT        = new Vector2(732, 306);
        /// <summary>
        /// The two header boxes share y 172 and sit 202 apart across (786 − 584).
        /// </summary>
        public static readonly Vector2 MST_J_BOX_H_LEFT         = new Vector2(584, 172);
        public static readonly Vector2 MST_J_BOX_H_RIGHT        = new Vector2(786, 172);
        /// <summary>
        /// Shared pivot for the plus and minus loop buttons. The plus and minus buttons sit 204
        /// apart horizontally (912 − 708).
        /// </summary>
        public static readonly Vector2 MST_J_PLUSMINUS_ORIG     = new Vector2( 12, 12);
        public static readonly Vector2 MST_J_LOOP_PLUS          = new Vector2(708, 196);
        public static readonly Vector2 MST_J_LOOP_MINUS         = new Vector2(912, 196);
        public static readonly Vector2 MST_J_BOX_S              = new Vector2(701, 503);
        /// <summary>
        /// The loop counter sits 34 to the right of MST_J_LOOP_MINUS and 3 lower.
        /// </summary>
        public static readonly Vector2 MST_J_LOOP_COUNTER       = new Vector2(946, 199);
        public static readonly Vector2 MST_J_INK_LINE_0         = new Vector2(531, 165);
        public static readonly Vector2 MST_J_INK_LINE_1         = new Vector2(260, 528);
        public static readonly Vector2 MST_J_INK_LINE_2         = new Vector2(255, 169);
        public static readonly Vector2 MST_J_INK_LINE_3         = new Vector2(326, 184);
        /// <summary>
        /// Both prompts share x 300, and Y sits 30 above X here. MRS_R_BUTTONX and MRS_R_BUTTONY
        /// use the opposite order, X above Y, 27 apart.
        /// </summary>
        public static readonly Vector2 MST_J_BUTTONY            = new Vector2(300, 450);
        public static readonly Vector2 MST_J_BUTTONX            = new Vector2(300, 480);

        //------------- MENU BAD SCORES -------------
        public static readonly Vector2 MBS_POPUP                = new Vector2(462, 176);
        public static readonly Vector2 MBS_LOGO_MEDAL           = new Vector2(657, 415);
        /// <summary>
        /// The four result characters share x 470 to 471 and move upward as the result improves,
        /// from y 398 for a miss through 384 and 383 to 370 for gold.
        /// </summary>
        public static readonly Vector2 MBS_CHARAC_MISS          = new Vector2(471, 398);
        public static readonly Vector2 MBS_CHARAC_BRONZE        = new Vector2(471, 384);
        public static readonly Vector2 MBS_CHARAC_SILVER        = new Vector2(470, 383);
        public static readonly Vector2 MBS_CHARAC_GOLD          = new Vector2(471, 370);

        //------------- MENU RECORD STUDIO -------------
        public static readonly Vector2 MRS_LISTEN_BUTTON            = new Vector2(891, 393);
        /// <summary>
        /// The listen pivot (104, 140) and the record pivot (140, 130) differ, and each pairs with
        /// the button position just before it.
        /// </summary>
        public static readonly Vector2 MRS_LISTEN_BUTTON_O          = new Vector2(104, 140);
        public static readonly Vector2 MRS_LISTEN_INK               = new Vector2(829, 214);
        public static readonly Vector2 MRS_RECORD_BUTTON            = new Vector2(417, 332);
        public static readonly Vector2 MRS_RECORD_BUTTON_O          = new Vector2(140, 130);
        public static readonly Vector2 MRS_RECORD_INK               = new Vector2(280, 140);
        public static readonly Vector2 MRS_POPUP_LISTEN             = new Vector2(576, 111);
        /// <summary>
        /// The record popup is at (169, 7) and the listen popup at (576, 111). MRS_POPUP_TOP lies
        /// at y 0, 18 to the left of the listen popup.
        /// </summary>
        public static readonly Vector2 MRS_POPUP_RECORD             = new Vector2(169, 7);
        public static readonly Vector2 MRS_POPUP_TOP                = new Vector2(558, 0);
        public static readonly Vector2 MRS_ONAIR                    = new Vector2(609, 31);
        /// <summary>
        /// The equalizer bars step about 13 to the right and 2 upward each time, forming a rising
        /// slope.
        /// </summary>
        public static readonly Vector2 MRS_EQUALIZER_0              = new Vector2(510, 535);
        public static readonly Vector2 MRS_EQUALIZER_1              = new Vector2(523, 533);
        public static readonly Vector2 MRS_EQUALIZER_2              = new Vector2(535, 530);
        public static readonly Vector2 MRS_EQUALIZER_3              = new Vector2(548, 528);
        public static readonly Vector2 MRS_EQUALIZER_4              = new Vector2(561, 526);
        public static readonly Vector2 MRS_EQUALIZER_5              = new Vector2(574, 524);
        /// <summary>
        /// Nine lights, 0 to 8, with x from 293 to 453 and y from 630 to 661, all lower than the
        /// MRS_LIGHTS anchor at 548.
        /// </summary>
        public static readonly Vector2 MRS_LIGHTS                   = new Vector2(263, 548);
        public static readonly Vector2 MRS_LIGHT_0                  = new Vector2(293, 653);
        public static readonly Vector2 MRS_LIGHT_1                  = new Vector2(295, 661);
        public static readonly Vector2 MRS_LIGHT_2                  = new Vector2(315, 657);
        public static readonly Vector2 MRS_LIGHT_3                  = new Vector2(361, 648);
        public static readonly Vector2 MRS_LIGHT_4                  = new Vector2(382, 645);
        public static readonly Vector2 MRS_LIGHT_5                  = new Vector2(391, 635);
        public static readonly Vector2 MRS_LIGHT_6                  = new Vector2(421, 630);
        public static readonly Vector2 MRS_LIGHT_7                  = new Vector2(433, 636);
        public static readonly Vector2 MRS_LIGHT_8                  = new Vector2(453, 633);
        public static readonly Vector2 MRS_SCREEN_LIGHT             = new Vector2( 625, 346);
        /// <summary>
        /// Eight wheels: 0 to 2 at the top left, 3 near the top middle, 4 and 5 at the top right,
        /// and 6 and 7 at the bottom left and bottom right.
        /// </summary>
        public static readonly Vector2 MRS_WHEEL_0                  = new Vector2( 64, 94);
        public static readonly Vector2 MRS_WHEEL_1                  = new Vector2( 204, 24);
        public static readonly Vector2 MRS_WHEEL_2                  = new Vector2( 195, 150);
        public static readonly Vector2 MRS_WHEEL_3                  = new Vector2( 578, 66);
        public static readonly Vector2 MRS_WHEEL_4                  = new Vector2( 1087, 137);
        public static readonly Vector2 MRS_WHEEL_5                  = new Vector2( 1175, 125);
        public static readonly Vector2 MRS_WHEEL_6                  = new Vector2( 234, 566);
        public static readonly Vector2 MRS_WHEEL_7                  = new Vector2( 1191, 604);
        public static readonly Vector2 MRS_TEXTBOX_SAVINGSLOTS      = new Vector2( 699, 242);
        /// <summary>
        /// The unlock logo sits 29 to the right of and 34 below the save-slot text box (728, 276
        /// against 699, 242).
        /// </summary>
        public static readonly Vector2 MRS_LOGOS_UNLOCK_SAVING      = new Vector2( 728, 276);
        /// <summary>
        /// Pivot used by the save slot logos, 38 from each edge, which puts it at the middle of a
        /// 76-pixel logo.
        /// </summary>
        public static readonly Vector2 MRS_LOGOS_ORIGEN             = new Vector2( 38, 38);
        public static readonly Vector2 MRS_POINTER                  = new Vector2( 645, 233);
        /// <summary>
        /// RS_SCREEN on the recording screen sits one pixel higher at (471, 80), so the two screen
        /// positions share x 471.
        /// </summary>
        public static readonly Vector2 MRS_SCREEN_BRIGHTNESS        = new Vector2( 471, 81);
        public static readonly Vector2 MRS_TEXTBOX_TITLE_S          = new Vector2( 570, 185);
        /// <summary>
        /// The list arrows share x 1005 and are 240 apart, just over three MRS_L_LIST_SEP steps (3
        /// × 79 = 237).
        /// </summary>
        public static readonly Vector2 MRS_L_ARROW_UP               = new Vector2(1005, 260);
        public static readonly Vector2 MRS_L_ARROW_DOWN             = new Vector2(1005, 500);
        /// <summary>
        /// Shared pivot for all the MRS_WHEEL_n positions, so each wheel rotates about its own
        /// centre.
        /// </summary>
        public static readonly Vector2 MRS_WHEEL_ORIG               = new Vector2( 84, 84);
        /// <summary>
        /// Plus and minus sit 177 apart here (565 − 388), against 204 for the jam pair, so the two
        /// loop selectors are laid out differently.
        /// </summary>
        public static readonly Vector2 MRS_R_LOOP_PLUS              = new Vector2(388, 241);
        public static readonly Vector2 MRS_R_LOOP_MINUS             = new Vector2(565, 241);
        public static readonly Vector2 MRS_R_TEXTBOX_TITLE_L        = new Vector2(204, 176);
        /// <summary>
        /// The left and right loop boxes share y 216 and sit 179 apart, two more than the plus and
        /// minus gap above.
        /// </summary>
        public static readonly Vector2 MRS_R_TEXTBOX_LOOPS_L        = new Vector2(251, 216);
        public static readonly Vector2 MRS_R_TEXTBOX_LOOPS_R        = new Vector2(430, 216);
        public static readonly Vector2 MRS_R_ARROW_RIGHT            = new Vector2(395, 360);
        public static readonly Vector2 MRS_R_TEXTBOX_PLAY           = new Vector2(375, 543);
        public static readonly Vector2 MRS_R_BUTTONX                = new Vector2(324, 593);
        public static readonly Vector2 MRS_R_BUTTONY                = new Vector2(324, 620);

        //------------- MENU GARAGE -------------
        public static readonly Vector2 MG_BACKGROUND_1          = new Vector2(56, 86);
        /// <summary>
        /// The two drum kits share nearly the same x (245 and 243), and the RB kit sits 65 lower.
        /// </summary>
        public static readonly Vector2 MG_DRUMKIT_GH            = new Vector2(245, 297);
        public static readonly Vector2 MG_DRUMKIT_RB            = new Vector2(243, 362);
        public static readonly Vector2 MG_POPUP_DRUMS           = new Vector2(49, 94);
        public static readonly Vector2 MG_CONFIG_BUTTON         = new Vector2(401, 429);
        public static readonly Vector2 MG_CONFIG_INK            = new Vector2(220, 221);
        /// <summary>
        /// Same value as MG_PROFILE_BUTTON_O, (152, 162), but held as two fields, so changing one
        /// leaves the other as it is.
        /// </summary>
        public static readonly Vector2 MG_CONFIG_BUTTON_OR      = new Vector2(152, 162);
        public static readonly Vector2 MG_ARROW_LEFT            = new Vector2(210, 440);
        public static readonly Vector2 MG_ARROW_RIGHT           = new Vector2(503, 440);
        public static readonly Vector2 MG_BLACKBOARD            = new Vector2(181, 251);
        public static readonly Vector2 MG_BLACKBOARD_SCROLL     = new Vector2(512, 312);
        public static readonly Vector2 MG_TEST_TEXT             = new Vector2(361, 344);
        /// <summary>
        /// Same value as MG_BACKGROUND_1, (56, 86), held as a separate field.
        /// </summary>
        public static readonly Vector2 MG_TEST_DARKNESS         = new Vector2(56, 86);
        public static readonly Vector2 MG_ICO_DRUM              = new Vector2(240, 327);
        public static readonly Vector2 MG_ICO_DRUM_ORIGEN       = new Vector2( 18, 13);
        public static readonly Vector2 MG_LINE                  = new Vector2(406, 335);
        public static readonly Vector2 MG_STAR                  = new Vector2(487, 327);
        /// <summary>
        /// The star at (487, 327) lies 81 to the right of MG_LINE and within 8 of its y.
        /// </summary>
        public static readonly Vector2 MG_STAR_ORIGEN           = new Vector2( 10, 10);
        public static readonly Vector2 MG_LISTEN_BUTTON         = new Vector2(372, 498);
        /// <summary>
        /// The test mode and change-instrument buttons share y 491 and sit 170 apart;
        /// MG_LISTEN_BUTTON is 7 lower.
        /// </summary>
        public static readonly Vector2 MG_TESTMODE_BUTTON       = new Vector2(210, 491);
        public static readonly Vector2 MG_CHANGEINTR_BUTTON     = new Vector2(380, 491);
        public static readonly Vector2 MG_DRUMHIT_INK           = new Vector2(184, 198);
        public static readonly Vector2 MG_DRUMHIT_BUTTON        = new Vector2(384, 306);
        public static readonly Vector2 MG_DRUMHIT_BUTTON_O      = new Vector2(118, 92);
        public static readonly Vector2 MG_CONTROLLER_INK        = new Vector2(200, 408);
        public static readonly Vector2 MG_CONTROLLER_BUT        = new Vector2(379, 526);
        public static readonly Vector2 MG_CONTROLLER_BUT_O      = new Vector2(112, 86);
        public static readonly Vector2 MG_PROFILE_INK           = new Vector2(848, 185);
        public static readonly Vector2 MG_PROFILE_BUTTON        = new Vector2(937, 367);
        public static readonly Vector2 MG_PROFILE_BUTTON_O      = new Vector2(152, 162);
        public static readonly Vector2 MG_POPUP_PROFILE         = new Vector2(561, 0);
        public static readonly Vector2 MG_CAR                   = new Vector2(830, 415);
        /// <summary>
        /// MG_CAR_2 lies 420 to the right of MG_CAR and 35 higher.
        /// </summary>
        public static readonly Vector2 MG_CAR_2                 = new Vector2(1250, 380);
        public static readonly Vector2 MG_GARAGE_NEON_TOP       = new Vector2(1052, 59);
        public static readonly Vector2 MG_GARAGE_NEON_NAME      = new Vector2(1105, 133);
        public static readonly Vector2 MG_GARAGE_WINDOW         = new Vector2(1007, 166);
        /// <summary>
        /// The two focus positions differ only by 5 across.
        /// </summary>
        public static readonly Vector2 MG_FOCUS_0               = new Vector2(930, 250);
        public static readonly Vector2 MG_FOCUS_1               = new Vector2(935, 250);
        public static readonly Vector2 MG_BUILDING_NEON         = new Vector2(673, 74);
        /// <summary>
        /// The badge pivot comes before the six badge positions it is named for.
        /// </summary>
        public static readonly Vector2 MG_BADGE_ORIGEN          = new Vector2( 36, 36);
        public static readonly Vector2 MG_BADGE_ARCADE          = new Vector2(970, 248);
        public static readonly Vector2 MG_BADGE_LESSONS         = new Vector2(929, 391);
        public static readonly Vector2 MG_BADGE_CHALLENGES      = new Vector2(1011, 380);
        public static readonly Vector2 MG_BADGE_LOOPS           = new Vector2(925, 298);
        public static readonly Vector2 MG_BADGE_HITS            = new Vector2(960, 342);
        public static readonly Vector2 MG_BADGE_RECORD          = new Vector2(1014, 308);
        public static readonly Vector2 MG_PROFILE_PHOTO         = new Vector2(683, 110);

        //------------- MENU SCHOOL -------------
        public static readonly Vector2 MS_POPUP_CHALLENGE_0         = new Vector2( 577 , 0);
        /// <summary>
        /// Both challenge popups start at y 0 and are 92 apart across.
        /// </summary>
        public static readonly Vector2 MS_POPUP_CHALLENGE_1         = new Vector2( 669 , 0);
        public static readonly Vector2 MS_LESSON_BUTTON             = new Vector2( 417 , 397);
        public static readonly Vector2 MS_LESSON_INK                = new Vector2( 214 , 278);
        public static readonly Vector2 MS_LESSON_BUTTON_ORIG        = new Vector2( 188 , 94 );
        public static readonly Vector2 MS_CHALLENGE_BUTTON          = new Vector2( 899 , 379);
        public static readonly Vector2 MS_CHALLENGE_INK             = new Vector2( 726 , 254);
        public static readonly Vector2 MS_CHALLENGE_BUTTON_OR       = new Vector2( 122 , 106);
        public static readonly Vector2 MS_NEON_DRUMMER              = new Vector2( 886 , 130);
        /// <summary>
        /// The letters step 19, 16 and 16 across and 4, 3 and 4 down, so D, R, U and M run along a
        /// slight downward slope.
        /// </summary>
        public static readonly Vector2 MS_LETTER_D                  = new Vector2( 969 , 194);
        public static readonly Vector2 MS_LETTER_R                  = new Vector2( 988 , 198);
        public static readonly Vector2 MS_LETTER_U                  = new Vector2( 1004 , 201);
        public static readonly Vector2 MS_LETTER_M                  = new Vector2( 1020 , 205);
        /// <summary>
        /// Grid steps between school logos and their number labels. These are offsets added to a
        /// base position, not absolute positions.
        /// </summary>
        public static readonly Vector2 MS_LOGO_SEP                  = new Vector2( 125 , 118);
        /// <summary>
        /// The two number offsets share y 15 and differ by 20 across (8 and 28).
        /// </summary>
        public static readonly Vector2 MS_NUM_SEP                   = new Vector2( 8 , 15);
        public static readonly Vector2 MS_NUM_SEP2                  = new Vector2( 28 , 15);
        /// <summary>
        /// Half bulbs 0 to 4 step 46 to 54 across and 7 to 8 down. A gap of 229 across separates 4
        /// from 5, after which 5 and 6 continue the downward slope.
        /// </summary>
        public static readonly Vector2 MS_BULB_HALF_0               = new Vector2( 180 , 14);
        public static readonly Vector2 MS_BULB_HALF_1               = new Vector2( 234 , 22);
        public static readonly Vector2 MS_BULB_HALF_2               = new Vector2( 281 , 29);
        public static readonly Vector2 MS_BULB_HALF_3               = new Vector2( 327 , 36);
        public static readonly Vector2 MS_BULB_HALF_4               = new Vector2( 379 , 44);
        public static readonly Vector2 MS_BULB_HALF_5               = new Vector2( 608 , 78);
        public static readonly Vector2 MS_BULB_HALF_6               = new Vector2( 653 , 85);
        /// <summary>
        /// Nine full bulbs, 0 to 8; bulb 8 lies far lower than the rest at y 287.
        /// </summary>
        public static readonly Vector2 MS_BULB_0                    = new Vector2( 406 , 70);
        public static readonly Vector2 MS_BULB_1                    = new Vector2( 434 , 92);
        public static readonly Vector2 MS_BULB_2                    = new Vector2( 480 , 106);
        public static readonly Vector2 MS_BULB_3                    = new Vector2( 521 , 127);
        public static readonly Vector2 MS_BULB_4                    = new Vector2( 550 , 150);
        public static readonly Vector2 MS_BULB_5                    = new Vector2( 571 , 119);
        public static readonly Vector2 MS_BULB_6                    = new Vector2( 575 , 85);
        public static readonly Vector2 MS_BULB_7                    = new Vector2( 700 , 147);
        public static readonly Vector2 MS_BULB_8                    = new Vector2( 694 , 287);
        /// <summary>
        /// A negative y starts this streetlight above the top edge of the screen.
        /// </summary>
        public static readonly Vector2 MS_STREETLIGHT_0             = new Vector2( 77  ,-116);
        public static readonly Vector2 MS_STREETLIGHT_1             = new Vector2( 281 , 0  );
        /// <summary>
        /// The box and text entries ending in SEP are relative offsets and can be negative. The
        /// lesson box sits 90 to the left of its logo.
        /// </summary>
        // Lessons per level: three rows of three logos.
        public const int MS_L_MAX_LOGOS = 9;
        public static readonly Vector2 MS_L_BOX_SEP                 = new Vector2(-90  , 33 );
        /// <summary>
        /// MS_L_TEXT_SEP is the horizontal opposite of MS_L_BOX_SEP (90 against −90). Added to a
        /// box placed by that offset, it lands back at the logo's x and 43 below it (33 + 10).
        /// </summary>
        public static readonly Vector2 MS_L_TEXT_SEP                = new Vector2( 90  , 10 );
        /// <summary>
        /// The lesson arrows share y 337 and are 413 apart; the challenge arrows share the same y
        /// and are 378 apart.
        /// </summary>
        public static readonly Vector2 MS_L_ARROW_LEFT              = new Vector2( 135 , 337);
        public static readonly Vector2 MS_L_ARROW_RIGHT             = new Vector2( 548 , 337);
        /// <summary>
        /// Base of the lesson grid. With MS_LOGO_SEP (125, 118) as the step, two steps across and
        /// two down give (244 + 250, 247 + 236) = (494, 483), the far corner of a three-by-three
        /// grid.
        /// </summary>
        public static readonly Vector2 MS_L_LOGOS                   = new Vector2( 244 , 247);
        public static readonly Vector2 MS_L_LOGOS_ORIG              = new Vector2( 66  , 52 );
        public static readonly Vector2 MS_L_ZEPPELIN                = new Vector2( 0   , 10 );
        public static readonly Vector2 MS_C_BOX_SEP                 = new Vector2(-30  ,-20 );
        public static readonly Vector2 MS_C_TEXT_SEP                = new Vector2( 80  , 24 );
        public static readonly Vector2 MS_C_ARROW_LEFT              = new Vector2( 690 , 337);
        public static readonly Vector2 MS_C_ARROW_RIGHT             = new Vector2( 1068, 337);
        /// <summary>
        /// Base of the challenge grid. Two MS_LOGO_SEP steps across give x 805 + 250 = 1055, 13
        /// left of MS_C_ARROW_RIGHT.
        /// </summary>
        public static readonly Vector2 MS_C_LOGOS                   = new Vector2( 805 , 239);
        public static readonly Vector2 MS_C_LOGOS_ORIG              = new Vector2( 66  , 46 );
        public static readonly Vector2 MS_C_LOCK_ORIG               = new Vector2( 152 , 34 );
        public static readonly Vector2 MS_C_SPOTLIGHT               = new Vector2( 920 , 240);
        public static readonly Vector2 MS_C_BALLOON                 = new Vector2( 1135, 10 );
        /// <summary>
        /// The big and small wheels sit 2 apart (1228 against 1230) at the same y but use different
        /// pivots, (59, 56) and (38, 38), so each turns about its own point.
        /// </summary>
        public static readonly Vector2 MS_C_WHEEL_B                 = new Vector2( 1228, 133);
        public static readonly Vector2 MS_C_WHEEL_B_ORIGEN          = new Vector2( 59 , 56 );
        public static readonly Vector2 MS_C_WHEEL_S                 = new Vector2( 1230, 133);
        public static readonly Vector2 MS_C_WHEEL_S_ORIGEN          = new Vector2( 38 , 38 );

        //------------- MENU CONCLUSIONS -------------
        public static readonly Vector2 MC_BUTTON_BANDS              = new Vector2( 333 , 361);
        /// <summary>
        /// Each conclusions button is followed by its pivot and then its ink position, the same
        /// order as the main menu buttons.
        /// </summary>
        public static readonly Vector2 MC_BUTTON_BANDS_OR           = new Vector2( 116 , 132);
        public static readonly Vector2 MC_BUTTON_BANDS_INK          = new Vector2( 191 , 427);
        public static readonly Vector2 MC_BUTTON_THANKS             = new Vector2( 665 , 319);
        /// <summary>
        /// Same value as MRS_RECORD_BUTTON_O, (140, 130), held as a separate field.
        /// </summary>
        public static readonly Vector2 MC_BUTTON_THANKS_O           = new Vector2( 140 , 130);
        public static readonly Vector2 MC_BUTTON_THANKS_INK         = new Vector2( 528 , 381);
        public static readonly Vector2 MC_BUTTON_DEVS               = new Vector2( 988 , 338);
        public static readonly Vector2 MC_BUTTON_DEVS_OR            = new Vector2( 100 , 114);
        public static readonly Vector2 MC_BUTTON_DEVS_INK           = new Vector2( 866 , 404);
        public static readonly Vector2 MC_INFO                      = new Vector2( 680 , 138);
        /// <summary>
        /// The four corner pieces frame MC_INFO at (680, 138): left x 662 to 673, right x 1089, top
        /// y 117 to 122 and bottom y 551 to 559.
        /// </summary>
        public static readonly Vector2 MC_CELO_LEFT_UP              = new Vector2( 673 , 122);
        public static readonly Vector2 MC_CELO_LEFT_DOWN            = new Vector2( 662 , 551);
        public static readonly Vector2 MC_CELO_RIGHT_DOWN           = new Vector2( 1089, 559);
        public static readonly Vector2 MC_CELO_RIGHT_UP             = new Vector2( 1089, 117);
        public static readonly Vector2 MC_GODZILLA_RAY              = new Vector2( 183 , 0  );
        public static readonly Vector2 MC_SPOTLIGHT                 = new Vector2( 336 , 220);
        public static readonly Vector2 MC_SPOTLIGHT_ORI             = new Vector2( 30  , 320);
        /// <summary>
        /// The star positions have negative y values, so the stars begin just above the top edge.
        /// </summary>
        public static readonly Vector2 MC_STAR_B_0                  = new Vector2( 862 , -30);
        public static readonly Vector2 MC_STAR_B_1                  = new Vector2( 1142, -10);
        public static readonly Vector2 MC_STAR_M_0                  = new Vector2( 707 , -15);
        public static readonly Vector2 MC_STAR_M_2                  = new Vector2( 1059, -30);
        public static readonly Vector2 MC_STAR_S_0                  = new Vector2( 70  , -10);
        public static readonly Vector2 MC_STAR_S_1                  = new Vector2( 437 , -5 );
        /// <summary>
        /// One character position for each arcade band. The tables MC_, MST_A_ and A_ must each
        /// list the same bands.
        /// </summary>
        public static readonly Vector2 MC_BEDFORD                   = new Vector2( 951 , 78 );
        /// <summary>
        /// Twelve band positions within x 941 to 981 and y 43 to 78, all near the top right.
        /// </summary>
        public static readonly Vector2 MC_REBELS                    = new Vector2( 941 , 73 );
        public static readonly Vector2 MC_ROCKERS                   = new Vector2( 941 , 50 );
        public static readonly Vector2 MC_JAYWALKER                 = new Vector2( 946 , 71 );
        public static readonly Vector2 MC_FAYE                      = new Vector2( 971 , 73 );
        public static readonly Vector2 MC_HELLADONNA                = new Vector2( 946 , 68 );
        public static readonly Vector2 MC_JUSTDAVE                  = new Vector2( 971 , 73 );
        public static readonly Vector2 MC_SANANDA                   = new Vector2( 946 , 43 );
        public static readonly Vector2 MC_NOISEAUX                  = new Vector2( 981 , 65 );
        public static readonly Vector2 MC_TENYEAR                   = new Vector2( 949 , 43 );
        public static readonly Vector2 MC_REDVELVET                 = new Vector2( 946 , 43 );
        public static readonly Vector2 MC_IMARITONES                = new Vector2( 941 , 68 ); 
        /// <summary>
        /// Logos lie within x 236 to 290 and y 290 to 522. MC_ARROW_UP at y 287 and MC_ARROW_DOWN
        /// at y 529 sit just outside that range.
        /// </summary>
        public static readonly Vector2 MC_LOGO_BEDFORD              = new Vector2( 253 , 522);
        public static readonly Vector2 MC_LOGO_THEREBE              = new Vector2( 236 , 346);
        public static readonly Vector2 MC_LOGO_ROCKERS              = new Vector2( 260 , 295);
        public static readonly Vector2 MC_LOGO_JAYWALK              = new Vector2( 262 , 472);
        public static readonly Vector2 MC_LOGO_FAYE                 = new Vector2( 275 , 290);
        public static readonly Vector2 MC_LOGO_HELLADO              = new Vector2( 237 , 425);
        public static readonly Vector2 MC_LOGO_JUSTDAV              = new Vector2( 277 , 386);
        public static readonly Vector2 MC_LOGO_SANANDA              = new Vector2( 239 , 496);
        public static readonly Vector2 MC_LOGO_NOISEAUX             = new Vector2( 290 , 456);
        public static readonly Vector2 MC_LOGO_TENYEAR              = new Vector2( 246 , 353);
        public static readonly Vector2 MC_LOGO_REDVELVET            = new Vector2( 246 , 436);
        public static readonly Vector2 MC_LOGO_IMARI                = new Vector2( 270 , 395);
        public static readonly Vector2 MC_ARROW_UP                  = new Vector2( 456 , 287);
        public static readonly Vector2 MC_ARROW_DOWN                = new Vector2( 456 , 529);
        public static readonly Vector2 MC_TEXTBOX                   = new Vector2( 468 , 581);
        /// <summary>
        /// Four portrait positions from left to right, x 128 to 927, with y between 153 and 212.
        /// </summary>
        public static readonly Vector2 MC_DEV_ALEX                  = new Vector2( 128 , 212);
        public static readonly Vector2 MC_DEV_MIGUEL                = new Vector2( 353 , 159);
        public static readonly Vector2 MC_DEV_ANDY                  = new Vector2( 605 , 153);
        public static readonly Vector2 MC_DEV_PABLO                 = new Vector2( 927 , 174);

        //------------- MENU MESSAGES -------------
        public static readonly Vector2 MSN_POPUP_TRIAL              = new Vector2( 418 , 252);
        /// <summary>
        /// Same position as MSN_POPUP_PAUSE, (366, 250), held as a separate field.
        /// </summary>
        public static readonly Vector2 MSN_POPUP_SAVE               = new Vector2( 366 , 250);
        public static readonly Vector2 MSN_POPUP_UNLOCK             = new Vector2( 369 , 157);
        public static readonly Vector2 MSN_POPUP_SUCCESS            = new Vector2( 349 , 191);
        public static readonly Vector2 MSN_POPUP_UNLOCK_BADGE       = new Vector2( 360 , 576);
        public static readonly Vector2 MSN_POPUP_PAUSE              = new Vector2( 366 , 250);
        public static readonly Vector2 MSN_POPUP_FAIL               = new Vector2( 303 , 209);
        public static readonly Vector2 MSN_LOGO_UNLOCK_CHALLENGE    = new Vector2( 479 , 295);
        public static readonly Vector2 MSN_LOGO_UNLOCK_DRUMHIT      = new Vector2( 494 , 295);
        public static readonly Vector2 MSN_LOGO_UNLOCK_LESSON       = new Vector2( 467 , 319);
        /// <summary>
        /// The loop and song logos share (492, 330); the save-slot logo is 10 higher at the same x.
        /// </summary>
        public static readonly Vector2 MSN_LOGO_UNLOCK_LOOP         = new Vector2( 492 , 330);
        public static readonly Vector2 MSN_LOGO_UNLOCK_SAVESLOT     = new Vector2( 492 , 320);
        /// <summary>
        /// The badge logo sits 28 to the right of and 30 below its popup at MSN_POPUP_UNLOCK_BADGE.
        /// </summary>
        public static readonly Vector2 MSN_LOGO_UNLOCK_BADGE        = new Vector2( 388 , 606);
        public static readonly Vector2 MSN_LOGO_UNLOCK_SONG         = new Vector2( 492 , 330);
        public static readonly Vector2 MSN_LOGO_FAIL                = new Vector2( 475 , 304);

        //------------- SPLASH -------------
        public static readonly Vector2 SPLASH_LOGO_FLAMMABLE   = new Vector2 (490, 276);
        /// <summary>
        /// The particles start 160 to the right of and 119 below the splash logo position (650, 395
        /// against 490, 276).
        /// </summary>
        public static readonly Vector2 SPLASH_PARTICLES        = new Vector2 (650, 395);

        //------------- STAGE -------------
        // Audience sprites after the two front-row figures: three animated groups, frames inclusive.
        public const int AUDIENCE26_START = 2, AUDIENCE26_END = 5, AUDIENCE26 = AUDIENCE26_START;
        /// <summary>
        /// Each group spans END − START + 1 = 4 frames and starts right after the previous one ends
        /// (5 to 6, 9 to 10), so the next free index is 14. Each plain name equals its START and is
        /// fixed at compile time.
        /// </summary>
        public const int AUDIENCE47_START = 6, AUDIENCE47_END = 9, AUDIENCE47 = AUDIENCE47_START;
        public const int AUDIENCE48_START = 10, AUDIENCE48_END = 13, AUDIENCE48 = AUDIENCE48_START;
        public static readonly Vector2 ST_DRUMKIT_GH                    = new Vector2( 462 , 217 );
        public static readonly Vector2 ST_DRUMKIT_RB                    = new Vector2( 428 , 277 );
        /// <summary>
        /// There are six GH particle points against five RB ones, with no second cymbal for RB, so
        /// the two sets do not line up one to one.
        /// </summary>
        public static readonly Vector2 ST_PARTICLES_SNARE1_GH           = new Vector2( 518 , 362 );
        public static readonly Vector2 ST_PARTICLES_TOMTOM_GH           = new Vector2( 648 , 350 );
        public static readonly Vector2 ST_PARTICLES_SNARE2_GH           = new Vector2( 765 , 362 );
        public static readonly Vector2 ST_PARTICLES_BASS_GH             = new Vector2( 642 , 602 );
        public static readonly Vector2 ST_PARTICLES_CYMBAL1_GH          = new Vector2( 542 , 260 );
        public static readonly Vector2 ST_PARTICLES_CYMBAL2_GH          = new Vector2( 735 , 260 );
        public static readonly Vector2 ST_PARTICLES_SNARE1_RB           = new Vector2( 488 , 344 );
        public static readonly Vector2 ST_PARTICLES_CYMBAL1_RB          = new Vector2( 580 , 312 );
        public static readonly Vector2 ST_PARTICLES_TOMTOM_RB           = new Vector2( 691 , 312 );
        public static readonly Vector2 ST_PARTICLES_SNARE2_RB           = new Vector2( 787 , 344 );
        public static readonly Vector2 ST_PARTICLES_BASS_RB             = new Vector2( 645 , 600 );
        /// <summary>
        /// Each GH feedback position sits above and to the left of its particle point; for the
        /// first snare that is 518 − 463 = 55 across and 362 − 330 = 32 up.
        /// </summary>
        public static readonly Vector2 ST_FB_SNARE1_GH                  = new Vector2( 463 , 330 );
        public static readonly Vector2 ST_FB_SNARE2_GH                  = new Vector2( 713 , 330 );
        public static readonly Vector2 ST_FB_CYMBAL2_GH                 = new Vector2( 674 , 226 );
        public static readonly Vector2 ST_FB_CYMBAL1_GH                 = new Vector2( 482 , 226 );
        public static readonly Vector2 ST_FB_TOMTOM_GH                  = new Vector2( 591 , 315 );
        public static readonly Vector2 ST_FB_BASS_GH                    = new Vector2( 612 , 576 );
        public static readonly Vector2 ST_FB_SNARE1_RB                  = new Vector2( 430 , 311 );
        public static readonly Vector2 ST_FB_SNARE2_RB                  = new Vector2( 731 , 312 );
        public static readonly Vector2 ST_FB_CYMBAL1_RB                 = new Vector2( 526 , 270 );
        public static readonly Vector2 ST_FB_TOMTOM_RB                  = new Vector2( 638 , 270 );
        public static readonly Vector2 ST_FB_BASS_RB                    = new Vector2( 610 , 560 );
        /// <summary>
        /// A 32-light grid laid out in four banks of eight, with 20-pixel spacing. Two banks sit at
        /// the far left (x 56/76 and 155–215) and two at the far right (x 1161/1181 and 1019–1079).
        /// </summary>
        public static readonly Vector2 ST_FOCUS_S_LIGHT_0               = new Vector2(  56 , 155 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_1               = new Vector2(  56 , 175 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_2               = new Vector2(  56 , 195 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_3               = new Vector2(  56 , 215 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_4               = new Vector2(  76 , 155 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_5               = new Vector2(  76 , 175 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_6               = new Vector2(  76 , 195 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_7               = new Vector2(  76 , 215 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_8               = new Vector2(1161 , 155 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_9               = new Vector2(1161 , 175 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_10              = new Vector2(1161 , 195 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_11              = new Vector2(1161 , 215 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_12              = new Vector2(1181 , 155 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_13              = new Vector2(1181 , 175 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_14              = new Vector2(1181 , 195 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_15              = new Vector2(1181 , 215 );
        /// <summary>
        /// Lights 16 to 23 form two rows of four (y 157 and 178) instead of the columns of four
        /// used by 0 to 15. Lights 28 to 31 use y 177, one pixel off the left bank's 178.
        /// </summary>
        public static readonly Vector2 ST_FOCUS_S_LIGHT_16              = new Vector2( 155 , 157 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_17              = new Vector2( 175 , 157 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_18              = new Vector2( 195 , 157 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_19              = new Vector2( 215 , 157 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_20              = new Vector2( 155 , 178 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_21              = new Vector2( 175 , 178 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_22              = new Vector2( 195 , 178 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_23              = new Vector2( 215 , 178 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_24              = new Vector2(1019 , 157 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_25              = new Vector2(1039 , 157 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_26              = new Vector2(1059 , 157 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_27              = new Vector2(1079 , 157 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_28              = new Vector2(1019 , 177 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_29              = new Vector2(1039 , 177 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_30              = new Vector2(1059 , 177 );
        public static readonly Vector2 ST_FOCUS_S_LIGHT_31              = new Vector2(1079 , 177 );
        /// <summary>
        /// Shared pivot for the ST_FOCUS_B_LIGHT_n beams. Its x value of 112 is half the width of a
        /// 224-pixel texture.
        /// </summary>
        public static readonly Vector2 ST_FOCUS_B_LIGHT_ORIG            = new Vector2( 112 ,  50 );
        /// <summary>
        /// Twelve beams, 0 to 11. Between beam 5 (x 494) and beam 6 (x 741) lies a gap where the W_
        /// entries below fall, at x 454 to 675.
        /// </summary>
        public static readonly Vector2 ST_FOCUS_B_LIGHT_0               = new Vector2( 104 , 137 );
        public static readonly Vector2 ST_FOCUS_B_LIGHT_1               = new Vector2( 187 , 127 );
        public static readonly Vector2 ST_FOCUS_B_LIGHT_2               = new Vector2( 264 , 113 );
        public static readonly Vector2 ST_FOCUS_B_LIGHT_3               = new Vector2( 334 , 102 );
        public static readonly Vector2 ST_FOCUS_B_LIGHT_4               = new Vector2( 404 ,  89 );
        public static readonly Vector2 ST_FOCUS_B_LIGHT_5               = new Vector2( 494 ,  76 );
        public static readonly Vector2 ST_FOCUS_B_LIGHT_6               = new Vector2( 741 ,  83 );
        public static readonly Vector2 ST_FOCUS_B_LIGHT_7               = new Vector2( 811 ,  89 );
        public static readonly Vector2 ST_FOCUS_B_LIGHT_8               = new Vector2( 892 , 101 );
        public static readonly Vector2 ST_FOCUS_B_LIGHT_9               = new Vector2( 968 , 113 );
        public static readonly Vector2 ST_FOCUS_B_LIGHT_10              = new Vector2(1037 , 118 );
        public static readonly Vector2 ST_FOCUS_B_LIGHT_11              = new Vector2(1135 , 129 );
        public static readonly Vector2 ST_FOCUS_B_LIGHT_W_P1            = new Vector2( 564 ,  95 );
        public static readonly Vector2 ST_FOCUS_B_LIGHT_W_P2            = new Vector2( 675 ,  95 );
        /// <summary>
        /// The four W_n positions share y 40 and step 36 across.
        /// </summary>
        public static readonly Vector2 ST_FOCUS_B_LIGHT_W_0             = new Vector2( 454 ,  40 );
        public static readonly Vector2 ST_FOCUS_B_LIGHT_W_1             = new Vector2( 490 ,  40 );
        public static readonly Vector2 ST_FOCUS_B_LIGHT_W_2             = new Vector2( 526 ,  40 );
        public static readonly Vector2 ST_FOCUS_B_LIGHT_W_3             = new Vector2( 562 ,  40 );
        public static readonly Vector2 ST_SCREEN_LIGHT                  = new Vector2( 216 ,  74 );
        public static readonly Vector2 ST_SCREEN_INIT                   = new Vector2( 251 , 113 );
        /// <summary>
        /// The arcade start screen sits 214 to the right of ST_SCREEN_INIT and 2 higher.
        /// </summary>
        public static readonly Vector2 ST_SCREEN_INIT_ARCADE            = new Vector2( 465 , 111 );
        /// <summary>
        /// The five pads and the bass drum sit about 54 apart horizontally (184, 239, 292, …, 456).
        /// </summary>
        public static readonly Vector2 A_DRUM_RED                       = new Vector2( 184 ,  91 );
        public static readonly Vector2 A_DRUM_YELLOW                    = new Vector2( 239 ,  91 );
        public static readonly Vector2 A_DRUM_BLUE                      = new Vector2( 292 ,  91 );
        public static readonly Vector2 A_DRUM_ORANGE                    = new Vector2( 347 ,  91 );
        public static readonly Vector2 A_DRUM_GREEN                     = new Vector2( 401 ,  91 );
        public static readonly Vector2 A_DRUM_BASS                      = new Vector2( 456 ,  91 );
        public static readonly Vector2 A_COUNTER                        = new Vector2( 215 ,  69 );
        /// <summary>
        /// Both skull frames share one position, so they draw over each other when swapped.
        /// </summary>
        public static readonly Vector2 A_COUNTER_SKULL_0                = new Vector2( 579 , 162 );
        public static readonly Vector2 A_COUNTER_SKULL_1                = new Vector2( 579 , 162 );
        /// <summary>
        /// The counter lights are numbered from 10 down to 1 along an arc. Light 10 is at the start
        /// of the arc and light 1 at the end.
        /// </summary>
        public static readonly Vector2 A_COUNTER_LIGHTS_10              = new Vector2( 533 ,  77 );
        /// <summary>
        /// From light 10 to light 1 the arc first rises from y 77 to 68 and then falls to 151,
        /// while x grows from 533 to 617 before turning back to 607.
        /// </summary>
        public static readonly Vector2 A_COUNTER_LIGHTS_9               = new Vector2( 550 ,  69 );
        public static readonly Vector2 A_COUNTER_LIGHTS_8               = new Vector2( 567 ,  68 );
        public static readonly Vector2 A_COUNTER_LIGHTS_7               = new Vector2( 584 ,  73 );
        public static readonly Vector2 A_COUNTER_LIGHTS_6               = new Vector2( 597 ,  81 );
        public static readonly Vector2 A_COUNTER_LIGHTS_5               = new Vector2( 609 ,  93 );
        public static readonly Vector2 A_COUNTER_LIGHTS_4               = new Vector2( 616 , 108 );
        public static readonly Vector2 A_COUNTER_LIGHTS_3               = new Vector2( 617 , 124 );
        public static readonly Vector2 A_COUNTER_LIGHTS_2               = new Vector2( 614 , 138 );
        public static readonly Vector2 A_COUNTER_LIGHTS_1               = new Vector2( 607 , 151 );
        /// <summary>
        /// A (12, 12) pivot, named for the ten counter lights above.
        /// </summary>
        public static readonly Vector2 A_COUNTER_LIGHT_OR               = new Vector2( 12 , 12 );
        /// <summary>
        /// The four feedback labels lie within x 630 to 652 and y 164 to 176; the good label sits
        /// highest at 164.
        /// </summary>
        public static readonly Vector2 A_FEEDBACK_PERF                  = new Vector2( 630 , 176 );
        public static readonly Vector2 A_FEEDBACK_GOOD                  = new Vector2( 630 , 164 );
        public static readonly Vector2 A_FEEDBACK_POOR                  = new Vector2( 636 , 170 );
        public static readonly Vector2 A_FEEDBACK_MISS                  = new Vector2( 652 , 174 );
        /// <summary>
        /// One stage position per band, x 710 to 834. The third and fourth entries here are in the
        /// reverse order of the MST_A_ character list, so match entries by name, not by order.
        /// </summary>
        public static readonly Vector2 A_BEDFORD                        = new Vector2( 776 , 256 );
        public static readonly Vector2 A_THEREBELS                      = new Vector2( 740 , 246 );
        public static readonly Vector2 A_JAYWALKER                      = new Vector2( 769 , 239 );
        public static readonly Vector2 A_LOSROCKERS                     = new Vector2( 734 , 197 );
        public static readonly Vector2 A_FAYE                           = new Vector2( 827 , 247 );
        public static readonly Vector2 A_HELLADONNA                     = new Vector2( 760 , 229 );
        public static readonly Vector2 A_JUSTDAVE                       = new Vector2( 834 , 240 );
        public static readonly Vector2 A_SANANDA                        = new Vector2( 711 , 244 );
        public static readonly Vector2 A_NOISEAUX                       = new Vector2( 822 , 223 );
        public static readonly Vector2 A_TENYEARVAMP                    = new Vector2( 730 , 241 );
        public static readonly Vector2 A_REDVELVET                      = new Vector2( 733 , 256 );
        public static readonly Vector2 A_IMARITONES                     = new Vector2( 710 , 229 );
        public static readonly Vector2 A_PLATFORM                       = new Vector2( 712 , 474 );
        /// <summary>
        /// The speakers roughly mirror each other: LEFT_0 at x 135 and RIGHT_0 at 1056 share y 323,
        /// and LEFT_1 at 41 and RIGHT_1 at 1138 share y 337.
        /// </summary>
        public static readonly Vector2 J_SPEAKER_TOP_LEFT               = new Vector2(  41 , 199 );
        public static readonly Vector2 J_SPEAKER_TOP_1                  = new Vector2(1065 , 181 );
        public static readonly Vector2 J_SPEAKER_TOP_2                  = new Vector2(1146 , 199 );
        public static readonly Vector2 J_SPEAKER_LEFT_0                 = new Vector2( 135 , 323 );
        public static readonly Vector2 J_SPEAKER_LEFT_1                 = new Vector2(  41 , 337 );
        public static readonly Vector2 J_SPEAKER_RIGHT_0                = new Vector2(1056 , 323 );
        public static readonly Vector2 J_SPEAKER_RIGHT_1                = new Vector2(1138 , 337 );
        /// <summary>
        /// The left and right platforms share y 464; the centre one is 70 lower at 534.
        /// </summary>
        public static readonly Vector2 J_PLATFORM_CENTRE                = new Vector2( 324 , 534 );
        public static readonly Vector2 J_PLATFORM_LEFT                  = new Vector2( 194 , 464 );
        public static readonly Vector2 J_PLATFORM_RIGHT                 = new Vector2( 851 , 464 );
        public static readonly Vector2 J_GUY_LEFT                       = new Vector2( 245 , 256 );
        public static readonly Vector2 J_GUY_RIGHT                      = new Vector2( 913 , 242 );
        public static readonly Vector2 J_LOOP_NAME                      = new Vector2( 535 , 121 );
        public static readonly Vector2 J_GRIDLINES_LEFT                 = new Vector2(   4 ,   0 );
        public static readonly Vector2 J_GRIDLINES_RIGHT                = new Vector2( 640 ,   0 );
        /// <summary>
        /// The cow head sits 3 to the right of and 40 above J_GUY_RIGHT; the pig head sits 8 to the
        /// left of and 34 above J_GUY_LEFT.
        /// </summary>
        public static readonly Vector2 J_HEAD_COW                       = new Vector2( 916 , 202 );
        public static readonly Vector2 J_HEAD_PIG                       = new Vector2( 237 , 222 );
        public static readonly Vector2 J_DPAD                           = new Vector2( 236 , 563 );
        public static readonly Vector2 J_DPAD_SPLASH                    = new Vector2( 260 , 585 );
        /// <summary>
        /// The next boxes, the metronome box and J_METRO_BACK all share y 597; the two next boxes
        /// are 157 apart.
        /// </summary>
        public static readonly Vector2 J_NEXT_BOX_LEFT                  = new Vector2( 160 , 597 );
        public static readonly Vector2 J_NEXT_BOX_RIGHT                 = new Vector2( 317 , 597 );
        public static readonly Vector2 J_METRO                          = new Vector2( 1070, 612 );
        public static readonly Vector2 J_METRO_BACK                     = new Vector2( 1060, 597 );
        public static readonly Vector2 J_METRO_SPLASH                   = new Vector2( 1034, 583 );
        public static readonly Vector2 J_METRO_BOX                      = new Vector2( 915 , 597 );
        /// <summary>
        /// Shared pivot for the lesson and challenge move markers. The rows step about 55 to 57
        /// downward.
        /// </summary>
        public static readonly Vector2 S_MOVE_ORIG                      = new Vector2( 40  , 40  );
        /// <summary>
        /// Lesson rows step 55 then 57. Each challenge row below is 11 lower than the lesson row
        /// with the same number (357 against 346).
        /// </summary>
        public static readonly Vector2 S_L_MOVE_0                       = new Vector2( 396 , 346 );
        public static readonly Vector2 S_L_MOVE_1                       = new Vector2( 396 , 401 );
        public static readonly Vector2 S_L_MOVE_2                       = new Vector2( 396 , 458 );
        public static readonly Vector2 S_C_MOVE_0                       = new Vector2( 396 , 357 );
        public static readonly Vector2 S_C_MOVE_1                       = new Vector2( 396 , 412 );
        public static readonly Vector2 S_C_MOVE_2                       = new Vector2( 396 , 469 );
        /// <summary>
        /// The small and medium black wheels nearly share positions: index 0 differs by one pixel
        /// in y, and index 1 is identical at (1268, 176). They differ in their pivots.
        /// </summary>
        public static readonly Vector2 S_WHEEL_BLACK_S_0                = new Vector2( 268 ,  97 );
        public static readonly Vector2 S_WHEEL_BLACK_S_1                = new Vector2(1268 , 176 );
        public static readonly Vector2 S_WHEEL_BLACK_S_ORI              = new Vector2(  28 ,  28 );
        public static readonly Vector2 S_WHEEL_BLACK_M_0                = new Vector2( 268 ,  98 );
        public static readonly Vector2 S_WHEEL_BLACK_M_1                = new Vector2(1268 , 176 );
        public static readonly Vector2 S_WHEEL_BLACK_M_ORI              = new Vector2(  40 ,  40 );
        /// <summary>
        /// Big wheel 0 starts at x 0, the left edge.
        /// </summary>
        public static readonly Vector2 S_WHEEL_BLACK_B_0                = new Vector2(   0 , 209 );
        public static readonly Vector2 S_WHEEL_BLACK_B_1                = new Vector2( 186 ,  54 );
        public static readonly Vector2 S_WHEEL_BLACK_B_2                = new Vector2( 636 , 206 );
        public static readonly Vector2 S_WHEEL_BLACK_B_3                = new Vector2( 889 ,  87 );
        public static readonly Vector2 S_WHEEL_BLACK_B_4                = new Vector2(1231 ,  93 );
        public static readonly Vector2 S_WHEEL_BLACK_B_5                = new Vector2(1254 , 605 );
        public static readonly Vector2 S_WHEEL_BLACK_B_ORI              = new Vector2(  50 ,  50 );
        public static readonly Vector2 S_WHEEL_COLOUR_VS_0              = new Vector2( 174 , 441 );
        public static readonly Vector2 S_WHEEL_COLOUR_VS_OR             = new Vector2(  22 ,  22 );
        public static readonly Vector2 S_WHEEL_COLOUR_S_0               = new Vector2(  29 , 397 );
        public static readonly Vector2 S_WHEEL_COLOUR_S_1               = new Vector2(  66 , 442 );
        public static readonly Vector2 S_WHEEL_COLOUR_S_2               = new Vector2( 422 , 383 );
        public static readonly Vector2 S_WHEEL_COLOUR_S_3               = new Vector2( 858 , 383 );
        public static readonly Vector2 S_WHEEL_COLOUR_S_4               = new Vector2(1213 , 442 );
        public static readonly Vector2 S_WHEEL_COLOUR_S_5               = new Vector2(1166 , 390 );
        public static readonly Vector2 S_WHEEL_COLOUR_S_OR              = new Vector2(  28 ,  28 );
        public static readonly Vector2 S_WHEEL_COLOUR_M_0               = new Vector2( 111 , 389 );
        public static readonly Vector2 S_WHEEL_COLOUR_M_1               = new Vector2( 248 , 418 );
        public static readonly Vector2 S_WHEEL_COLOUR_M_2               = new Vector2(1035 , 418 );
        public static readonly Vector2 S_WHEEL_COLOUR_M_3               = new Vector2(1165 , 389 );
        public static readonly Vector2 S_WHEEL_COLOUR_M_4               = new Vector2( 345 , 434 );
        public static readonly Vector2 S_WHEEL_COLOUR_M_OR              = new Vector2(  42 ,  42 );
        public static readonly Vector2 S_OWLS                           = new Vector2(   0 , 157 );
        /// <summary>
        /// The two single owls share y 207 and lie near opposite sides, at x 53 and 1068.
        /// </summary>
        public static readonly Vector2 S_OWLS_SINGLE_0                  = new Vector2(  53 , 207 );
        public static readonly Vector2 S_OWLS_SINGLE_1                  = new Vector2(1068 , 207 );
        /// <summary>
        /// The decoration notes, indexed 0 to S_NUM_DECO_NOTE − 1.
        /// </summary>
        public static readonly Vector2 S_NOTES_0                        = new Vector2(  78 , 146 );
        public static readonly Vector2 S_NOTES_1                        = new Vector2( 241 , 254 );
        public static readonly Vector2 S_NOTES_2                        = new Vector2( 386 , 139 );
        public static readonly Vector2 S_NOTES_3                        = new Vector2( 402 , 227 );
        public static readonly Vector2 S_NOTES_4                        = new Vector2( 483 , 142 );
        public static readonly Vector2 S_NOTES_5                        = new Vector2( 722 , 115 );
        public static readonly Vector2 S_NOTES_6                        = new Vector2( 864 , 164 );
        public static readonly Vector2 S_NOTES_7                        = new Vector2( 930 , 236 );
        public static readonly Vector2 S_NOTES_8                        = new Vector2(1008 , 171 );
        public static readonly Vector2 S_NOTES_9                        = new Vector2(1022 , 266 );
        public static readonly Vector2 S_NOTES_10                       = new Vector2(1123 , 163 );
        public static readonly Vector2 S_NOTES_11                       = new Vector2(  75 , 550 );
        public static readonly Vector2 S_NOTES_12                       = new Vector2( 185 , 480 );
        public static readonly Vector2 S_NOTES_13                       = new Vector2( 260 , 506 );
        public static readonly Vector2 S_NOTES_14                       = new Vector2( 380 , 511 );
        public static readonly Vector2 S_NOTES_15                       = new Vector2( 488 , 517 );
        public static readonly Vector2 S_NOTES_16                       = new Vector2( 564 , 537 );
        public static readonly Vector2 S_NOTES_17                       = new Vector2( 666 , 541 );
        public static readonly Vector2 S_NOTES_18                       = new Vector2( 716 , 498 );
        public static readonly Vector2 S_NOTES_19                       = new Vector2( 815 , 519 );
        public static readonly Vector2 S_NOTES_20                       = new Vector2( 962 , 507 );
        public static readonly Vector2 S_POPUP_0                        = new Vector2( 369 , 110 );
        public static readonly Vector2 S_POPUP_1                        = new Vector2( 138 ,  87 );
        public static readonly Vector2 S_POPUP_BEAT                     = new Vector2( 250 , 176 );
        /// <summary>
        /// The bottom strip starts at x 0, y 539.
        /// </summary>
        public static readonly Vector2 SC_BG_BOTTOM                     = new Vector2(   0 , 539 );
        public static readonly Vector2 SC_HUD_LIVES_TOMB                = new Vector2( 187 ,   0 );
        /// <summary>
        /// Three life icons for the challenge screen HUD.
        /// </summary>
        public static readonly Vector2 SC_HUD_LIVE_0                    = new Vector2( 186 ,  82 );
        /// <summary>
        /// The life icons step 47 and then 57 across (186, 233, 290) at a shared y of 82.
        /// </summary>
        public static readonly Vector2 SC_HUD_LIVE_1                    = new Vector2( 233 ,  82 );
        public static readonly Vector2 SC_HUD_LIVE_2                    = new Vector2( 290 ,  82 );
        public static readonly Vector2 SC_WHEEL                         = new Vector2( 602 , 594 );
        public static readonly Vector2 SC_WHEEL_ORIG                    = new Vector2(  34 ,  34 );
        public static readonly Vector2 SC_GUITAR                        = new Vector2( 248 , 544 );
        public static readonly Vector2 SC_GUITAR_ORIG                   = new Vector2(  76 ,  16 );
        /// <summary>
        /// The two snake tails share y 343, one at the left (49) and one at the right (1072).
        /// </summary>
        public static readonly Vector2 SC_SNAKES_TALE_0                 = new Vector2(  49 , 343 );
        public static readonly Vector2 SC_SNAKES_TALE_1                 = new Vector2(1072 , 343 );
        public static readonly Vector2 SC_WHEEL_BLACK_S_0               = new Vector2( 171 ,  95 );
        public static readonly Vector2 SC_WHEEL_BLACK_S_1               = new Vector2(1234 ,  90 );
        public static readonly Vector2 SC_WHEEL_BLACK_S_2               = new Vector2(1266 , 185 );
        public static readonly Vector2 SC_WHEEL_BLACK_S_3               = new Vector2(1135 , 608 );
        public static readonly Vector2 SC_WHEEL_BLACK_S_ORI             = new Vector2(  38 ,  38 );
        public static readonly Vector2 SC_WHEEL_BLACK_B_0               = new Vector2(  82 ,  50 );
        /// <summary>
        /// Negative coordinates leave only part of this wheel on screen. The same holds for
        /// SC_WHEEL_COLOUR_M_0 at x −56.
        /// </summary>
        public static readonly Vector2 SC_WHEEL_BLACK_B_1               = new Vector2(  -3 , -77 );
        public static readonly Vector2 SC_WHEEL_BLACK_B_2               = new Vector2( 639 , 210 );
        /// <summary>
        /// Big wheel 4 sits 2 to the left of small wheel 1 at the same y (1232 against 1234, y 90),
        /// and big wheel 5 sits 2 to the left of and 1 above small wheel 3, so those pairs overlap.
        /// </summary>
        public static readonly Vector2 SC_WHEEL_BLACK_B_3               = new Vector2( 910 ,  72 );
        public static readonly Vector2 SC_WHEEL_BLACK_B_4               = new Vector2(1232 ,  90 );
        public static readonly Vector2 SC_WHEEL_BLACK_B_5               = new Vector2(1133 , 607 );
        public static readonly Vector2 SC_WHEEL_B_ORIGEN                = new Vector2(  60,   60 );
        /// <summary>
        /// The four small colour wheels share y 440 and pair across the middle: 65 + 1216 = 1281
        /// and 171 + 1110 = 1281, so each pair mirrors about x 640.5.
        /// </summary>
        public static readonly Vector2 SC_WHEEL_COLOUR_S_0              = new Vector2(  65 , 440 );
        public static readonly Vector2 SC_WHEEL_COLOUR_S_1              = new Vector2( 171 , 440 );
        public static readonly Vector2 SC_WHEEL_COLOUR_S_2              = new Vector2(1110 , 440 );
        public static readonly Vector2 SC_WHEEL_COLOUR_S_3              = new Vector2(1216 , 440 );
        public static readonly Vector2 SC_WHEEL_COLOUR_S_O              = new Vector2(  28 ,  26 );
        public static readonly Vector2 SC_WHEEL_COLOUR_M_0              = new Vector2( -56 , 389 );
        /// <summary>
        /// Medium wheels 1 and 5 mirror about x 640 (114 + 1166 = 1280), and 2 and 4 do so within a
        /// pixel (241 + 1038 = 1279).
        /// </summary>
        public static readonly Vector2 SC_WHEEL_COLOUR_M_1              = new Vector2( 114 , 392 );
        public static readonly Vector2 SC_WHEEL_COLOUR_M_2              = new Vector2( 241 , 412 );
        public static readonly Vector2 SC_WHEEL_COLOUR_M_3              = new Vector2( 424 , 372 );      
        public static readonly Vector2 SC_WHEEL_COLOUR_M_4              = new Vector2(1038 , 412 );
        public static readonly Vector2 SC_WHEEL_COLOUR_M_5              = new Vector2(1166 , 412 );
        public static readonly Vector2 SC_WHEEL_COLOUR_M_6              = new Vector2(1255 , 389 );
        public static readonly Vector2 SC_WHEEL_COLOUR_M_O              = new Vector2(  42 ,  42 );
        /// <summary>
        /// The two big colour wheels are 583 apart across, with their y values one pixel apart.
        /// </summary>
        public static readonly Vector2 SC_WHEEL_COLOUR_B_0              = new Vector2( 348 , 443 );
        public static readonly Vector2 SC_WHEEL_COLOUR_B_1              = new Vector2( 931 , 442 );
        public static readonly Vector2 SC_MISTAKE_NOTE                  = new Vector2( 474 , 183 );
        /// <summary>
        /// Both challenge popups start at y 0, 32 apart across.
        /// </summary>
        public static readonly Vector2 SC_POPUP_0                       = new Vector2( 372 ,   0 );
        public static readonly Vector2 SC_POPUP_1                       = new Vector2( 404 ,   0 );
        /// <summary>
        /// The control panel is drawn in two halves, each 640 wide. Together they span 1280 across
        /// the bottom of the screen.
        /// </summary>
        public static readonly Vector2 RS_CONTROL_PANEL_1               = new Vector2(   0 , 568 );
        public static readonly Vector2 RS_CONTROL_PANEL_2               = new Vector2( 640 , 568 );
        /// <summary>
        /// Ten magnets: logo, hits, skull and rose at the left (x 96 to 236), and the other six at
        /// the right (x 855 to 1131).
        /// </summary>
        public static readonly Vector2 RS_MAGNET_LOGO                   = new Vector2( 173 ,  86 );
        public static readonly Vector2 RS_MAGNET_HITS                   = new Vector2( 133 , 220 );
        public static readonly Vector2 RS_MAGNET_SKULL                  = new Vector2( 236 , 285 );
        public static readonly Vector2 RS_MAGNET_ROSE                   = new Vector2(  96 , 323 );
        public static readonly Vector2 RS_MAGNET_KING                   = new Vector2( 855 ,  44 );
        public static readonly Vector2 RS_MAGNET_CHALLENGE              = new Vector2( 976 ,  84 );
        public static readonly Vector2 RS_MAGNET_LESSONS                = new Vector2(1001 , 214 );
        public static readonly Vector2 RS_MAGNET_BRAIN                  = new Vector2(1131 , 169 );
        public static readonly Vector2 RS_MAGNET_ROUTE66                = new Vector2(1060 , 367 );
        public static readonly Vector2 RS_MAGNET_CAR                    = new Vector2( 957 , 495 );
        /// <summary>
        /// The waves sit at y 675, 107 below the top of the control panel at 568.
        /// </summary>
        public static readonly Vector2 RS_WAVES                         = new Vector2( 543 , 675 );
        public static readonly Vector2 RS_SCREEN                        = new Vector2( 471 ,  80 );
        public static readonly Vector2 RS_SELECT_TYPO_ORIG              = new Vector2(  30 ,  30 );
        public static readonly Vector2 RS_TEXT_BOX_SHORT                = new Vector2( 901 , 103 );
        public static readonly Vector2 RS_SELECT_TYPO                   = new Vector2(1040 , 112 );
        public static readonly Vector2 RS_SELECT_INK                    = new Vector2(1014 ,  90 );   
        /// <summary>
        /// The stop control sits 10 to the right of and 7 below RS_SELECT_TYPO.
        /// </summary>
        public static readonly Vector2 RS_RECORD_STOP                   = new Vector2(1050 , 119 );
    }
}
