/*
 * Holds a fixed table of positions, one static readonly Vector2 per piece of menu or in-game text,
 * grouped by screen with a shared name prefix per group. Nothing here computes or draws. Other
 * code reads each field by name, so moving a label means editing one number pair here, and nothing
 * checks the pairs against one another. Many groups form rows with a fixed step in y or columns
 * sharing one x. Several fields repeat the same pair but stay separate fields, so changing one
 * never moves the others.
 */
using Microsoft.Xna.Framework;

namespace ABand
{
    /// <summary>
    /// A static class cannot be instantiated, and its fields are set once by the type initializer
    /// before first use. Vector2 is a struct, so these cannot be const. Readonly stops the field
    /// being reassigned, and assigning its X or Y from outside is a compile error. Code that copies
    /// a value into a local can change the copy without touching the table.
    /// </summary>
    static class CommonText
    {
        // Menus

        // References
        public static readonly Vector2 MDS_TITLE =          new Vector2(640, 95);
        /// <summary>
        /// MM_STAGE and MM_STAFF share almost the same x (1030 and 1026), so the right-hand main
        /// menu labels line up as a column; each still has to be moved by hand.
        /// </summary>
        public static readonly Vector2 MM_STAGE =           new Vector2(1030, 138);
        public static readonly Vector2 MM_SCHOOL =          new Vector2(690, 124);

        public static readonly Vector2 MM_RECORD =          new Vector2(790 , 335);
        public static readonly Vector2 MM_GARAGE =          new Vector2(771 , 459);
        public static readonly Vector2 MM_STAFF =           new Vector2(1026, 466);

        // Main menu song Text References
        public static readonly Vector2 MST_ARCADE =         new Vector2(600, 171);
        public static readonly Vector2 MST_JAM =            new Vector2(380, 386);
        public static readonly Vector2 MST_SOLO =           new Vector2(978, 202);

        // Arcade - references to position text in screen
        public static readonly Vector2 MST_A_BAND =         new Vector2(230, 108);
        /// <summary>
        /// MST_A_BAND and MST_A_DIFF share y 108, while the three difficulty labels below sit 3
        /// higher at y 105. Moving this row vertically means changing five y values.
        /// </summary>
        public static readonly Vector2 MST_A_DIFF =         new Vector2(415, 108);
        public static readonly Vector2 MST_A_EASY =         new Vector2(362, 105);
        public static readonly Vector2 MST_A_MED =          new Vector2(405, 105);
        public static readonly Vector2 MST_A_HARD =         new Vector2(472, 105);
        public static readonly Vector2 MST_A_BAND_NAME =    new Vector2(262, 203);
        /// <summary>
        /// City, song and length share x 830 and step 20 in y (485, 505, 525). Adding a line
        /// between them means shifting every later one.
        /// </summary>
        public static readonly Vector2 MST_A_CITY =         new Vector2(830, 485);
        public static readonly Vector2 MST_A_SONG =         new Vector2(830, 505);
        public static readonly Vector2 MST_A_LENGTH =       new Vector2(830, 525);
        /// <summary>
        /// Gig and rehearsal are 30 apart in y, and the high score sits a further 50 lower at 380.
        /// </summary>
        public static readonly Vector2 MST_A_GIG =          new Vector2(640, 300);
        public static readonly Vector2 MST_A_REHEARSAL =    new Vector2(640, 330);
        public static readonly Vector2 MST_A_HIGHSCORE =    new Vector2(640, 380);
        
        // Jam - references to position text in screen
        public static readonly Vector2 MST_J_LOOP_NAMES =   new Vector2(652, 215);
        /// <summary>
        /// Each jam column has its header at y 134 and its body at y 215. Loop names and playlist
        /// reuse one x for header and body, but the description header sits at x 415 while its body
        /// starts at x 295.
        /// </summary>
        public static readonly Vector2 MST_J_LOOP_HEADER =  new Vector2(652, 134);
        public static readonly Vector2 MST_J_LOOP_DESCRIP = new Vector2(295, 215);
        public static readonly Vector2 MST_J_DESCRIP_HEAD = new Vector2(415, 134);
        public static readonly Vector2 MST_J_PLAYLIST =     new Vector2(853, 215);
        public static readonly Vector2 MST_J_PLAYLIST_HEAD = new Vector2(853, 134);
        
        public static readonly Vector2 MST_J_PLAY =         new Vector2(769, 505);
        public static readonly Vector2 MST_J_RANDOM =       new Vector2(330, 450);
        public static readonly Vector2 MST_J_SELECTALL =    new Vector2(330, 480);
        public static readonly Vector2 MST_J_LOOP_NUM1 =    new Vector2(980, 215);
        public static readonly Vector2 MST_J_LOOP_NUM2 =    new Vector2(966, 215);
        public static readonly Vector2 MST_J_LOOP_SEP =     new Vector2(991, 221);
        public static readonly Vector2 MST_J_LOOP_MAX =     new Vector2(999, 229);

        // Band Summary - text position
        public static readonly Vector2 MBS_TITLE =          new Vector2(522, 215);
        /// <summary>
        /// Summary rows keep labels at x 505 and values at x 685, 180 apart, and step 20 in y from
        /// 265 to 365, with the title 50 above the first row. A new row means shifting each row
        /// below it.
        /// </summary>
        public static readonly Vector2 MBS_MISS =           new Vector2(505, 265);
        public static readonly Vector2 MBS_MISS_N =         new Vector2(685, 265);

        public static readonly Vector2 MBS_POOR =           new Vector2(505, 285);
        public static readonly Vector2 MBS_POOR_N =         new Vector2(685, 285);
        public static readonly Vector2 MBS_GOOD =           new Vector2(505, 305);
        public static readonly Vector2 MBS_GOOD_N =         new Vector2(685, 305);
        public static readonly Vector2 MBS_PERFECT =        new Vector2(505, 325);
        public static readonly Vector2 MBS_PERFECT_N =      new Vector2(685, 325);

        /// <summary>
        /// MBS_SUCESS and its value pair sit one row below perfect and one row above score,
        /// following the same 20 step.
        /// </summary>
        public static readonly Vector2 MBS_SUCESS =         new Vector2(505, 345);
        public static readonly Vector2 MBS_SUCESS_N =       new Vector2(685, 345);

        public static readonly Vector2 MBS_SCORE =          new Vector2(505, 365);
        public static readonly Vector2 MBS_SCORE_N =        new Vector2(685, 365);

        // Record Screen - text position
        public static readonly Vector2 MRS_RECORD =         new Vector2(372, 175);
        public static readonly Vector2 MRS_LISTEN =         new Vector2(907, 235);
        /// <summary>
        /// The three slot message lines share x 555 and step 20 in y (330, 350, 370).
        /// </summary>
        public static readonly Vector2 MRS_ENOUGH_SLOTS1 =  new Vector2(555, 330);
        public static readonly Vector2 MRS_ENOUGH_SLOTS2 =  new Vector2(555, 350);
        public static readonly Vector2 MRS_ENOUGH_SLOTS3 =  new Vector2(555, 370);

        /// <summary>
        /// On this record sub-screen the titles share y 178 and the list bodies sit at y 270.
        /// </summary>
        public static readonly Vector2 MRS_R_LOOP_TITLE =   new Vector2(332, 178);
        public static readonly Vector2 MRS_R_PLAYLIST_TIT = new Vector2(503, 178);
        public static readonly Vector2 MRS_R_LOOP_NAMES =   new Vector2(324, 270);
        public static readonly Vector2 MRS_R_PLAYLIST =     new Vector2(502, 270);
        public static readonly Vector2 MRS_R_PLAY =         new Vector2(375, 550);
        public static readonly Vector2 MRS_R_RANDOM =       new Vector2(350, 621);
        public static readonly Vector2 MRS_R_SELECTALL =    new Vector2(350, 595);
        /// <summary>
        /// Same layout as the jam counter. NUM2 is 4 left of NUM1, the separator is 10 right of
        /// NUM1 and 6 lower, and the maximum is 20 right and 14 lower.
        /// </summary>
        public static readonly Vector2 MRS_R_LOOP_NUM1 =    new Vector2(525, 233);
        public static readonly Vector2 MRS_R_LOOP_NUM2 =    new Vector2(521, 233);
        public static readonly Vector2 MRS_R_LOOP_SEP =     new Vector2(535, 239);
        public static readonly Vector2 MRS_R_LOOP_MAX =     new Vector2(545, 247);

        public static readonly Vector2 MRS_L_TITLE =        new Vector2(840, 190);
        public static readonly Vector2 MRS_L_SONG_NAME =    new Vector2(862, 252);

        // Garage - text position
        public static readonly Vector2 MG_CONFIG =          new Vector2(345, 245);
        public static readonly Vector2 MG_PROFILE =         new Vector2(913, 203);
        public static readonly Vector2 MG_DRUMHITS =        new Vector2(271, 243);
        public static readonly Vector2 MG_CONTROLLER =      new Vector2(290, 443);
        public static readonly Vector2 MG_P_BADGES =        new Vector2(645, 309);
        public static readonly Vector2 MG_P_BADGES_INFO =   new Vector2(955, 560);

        public static readonly Vector2 MG_GAMERTAG =        new Vector2(728, 265);
        /// <summary>
        /// The instrument and sound headers share y 285. Their list positions differ slightly: the
        /// instrument list is shifted 30 right to x 310 at y 314, while the sound list keeps x 435
        /// at y 313.
        /// </summary>
        public static readonly Vector2 MG_INSTRUMENT =      new Vector2(280, 285);
        public static readonly Vector2 MG_SOUND =           new Vector2(435, 285);
        public static readonly Vector2 MG_INSTRUMENT_LIST = new Vector2(310, 314);
        public static readonly Vector2 MG_SOUND_LIST =      new Vector2(435, 313);
        public static readonly Vector2 MG_LISTEN =          new Vector2(402, 498);
        public static readonly Vector2 MG_TESTMODE =        new Vector2(244, 498);
        public static readonly Vector2 MG_CHANGE_INSTR =    new Vector2(410, 478);
        public static readonly Vector2 MG_CURRENT_DRUMKIT = new Vector2(245, 232);

        // Stage - text position
        public static readonly Vector2 MS_LESSONS =         new Vector2(330, 303);
        public static readonly Vector2 MS_CHALLENGES =      new Vector2(820, 286);

        /// <summary>
        /// The lesson and challenge headers share y 120, each with its page number further right on
        /// the same line.
        /// </summary>
        public static readonly Vector2 MS_L_DIFFICULTY =    new Vector2(345, 120);
        public static readonly Vector2 MS_L_NUMBER_PAGE =   new Vector2(579, 120);

        public static readonly Vector2 MS_C_DIFFICULTY =    new Vector2(893, 120);
        public static readonly Vector2 MS_C_NUMBER_PAGE =   new Vector2(1054, 120);

        // Credits - text position
        public static readonly Vector2 MC_BANDS =           new Vector2(290, 450);
        public static readonly Vector2 MC_THANKS =          new Vector2(660, 420);
        public static readonly Vector2 MC_DEVELOPERS =      new Vector2(990, 436);

        public static readonly Vector2 MC_B_TITLE =         new Vector2(336, 130);
        public static readonly Vector2 MC_B_BAND_COUNTER =  new Vector2(165, 283);
        public static readonly Vector2 MC_B_INFO =          new Vector2(712, 169);

        /// <summary>
        /// Every band member block uses x 720 except NOISEAUX (712) and differs only in y. Each
        /// links title and link pair is 19 apart at x 1093, normally y 456 and 475.
        /// </summary>
        public static readonly Vector2 MC_BEDFORD_MEMBERS =     new Vector2(720, 234);
        public static readonly Vector2 MC_BEDFORD_LINKS_T =     new Vector2(1093, 456);
        public static readonly Vector2 MC_BEDFORD_LINKS =       new Vector2(1093, 475);

        public static readonly Vector2 MC_REBELS_MEMBERS =      new Vector2(720, 395);
        public static readonly Vector2 MC_REBELS_LINKS_T =      new Vector2(1093, 456);
        public static readonly Vector2 MC_REBELS_LINKS =        new Vector2(1093, 475);

        public static readonly Vector2 MC_ROCKERS_MEMBERS =     new Vector2(720, 375);
        public static readonly Vector2 MC_ROCKERS_LINKS_T =     new Vector2(1093, 456);
        public static readonly Vector2 MC_ROCKERS_LINKS =       new Vector2(1093, 475);

        public static readonly Vector2 MC_JAYWALKER_MEMBERS =   new Vector2(720, 230);
        public static readonly Vector2 MC_JAYWALKER_LINKS_T =   new Vector2(1093, 456);
        public static readonly Vector2 MC_JAYWALKER_LINKS =     new Vector2(1093, 475);

        public static readonly Vector2 MC_FAYE_MEMBERS =        new Vector2(720, 376);
        public static readonly Vector2 MC_FAYE_LINKS_T =        new Vector2(1093, 456);
        public static readonly Vector2 MC_FAYE_LINKS =          new Vector2(1093, 475);

        /// <summary>
        /// HELLADONNA repeats FAYE's member pair (720, 376), just as TENYEAR and REDVELVET share y
        /// 352 and BEDFORD and IMARITONES share y 234. They are separate fields, so editing one
        /// leaves the others unchanged.
        /// </summary>
        public static readonly Vector2 MC_HELLADONNA_MEMBERS =  new Vector2(720, 376);
        public static readonly Vector2 MC_HELLADONNA_LINKS_T =  new Vector2(1093, 456);
        public static readonly Vector2 MC_HELLADONNA_LINKS =    new Vector2(1093, 475);

        public static readonly Vector2 MC_JUSTDAVE_MEMBERS =    new Vector2(720, 426);
        public static readonly Vector2 MC_JUSTDAVE_LINKS_T =    new Vector2(1093, 456);
        public static readonly Vector2 MC_JUSTDAVE_LINKS =      new Vector2(1093, 475);

        public static readonly Vector2 MC_SANANDA_MEMBERS =     new Vector2(720, 370);
        public static readonly Vector2 MC_SANANDA_LINKS_T =     new Vector2(1093, 456);
        public static readonly Vector2 MC_SANANDA_LINKS =       new Vector2(1093, 475);

        public static readonly Vector2 MC_NOISEAUX_MEMBERS =    new Vector2(712, 414);
        /// <summary>
        /// NOISEAUX alone has a second member column at x 920 on the same y 414. Its link pair is
        /// pushed 20 lower than the others, to 476 and 495.
        /// </summary>
        public static readonly Vector2 MC_NOISEAUX_MEMBERS_2 =  new Vector2(920, 414);
        public static readonly Vector2 MC_NOISEAUX_LINKS_T =    new Vector2(1093, 476);
        public static readonly Vector2 MC_NOISEAUX_LINKS =      new Vector2(1093, 495);

        public static readonly Vector2 MC_TENYEAR_MEMBERS =     new Vector2(720, 352);
        public static readonly Vector2 MC_TENYEAR_LINKS_T =     new Vector2(1093, 456);
        public static readonly Vector2 MC_TENYEAR_LINKS =       new Vector2(1093, 475);

        public static readonly Vector2 MC_REDVELVET_MEMBERS =   new Vector2(720, 352);
        public static readonly Vector2 MC_REDVELVET_LINKS_T =   new Vector2(1093, 456);
        public static readonly Vector2 MC_REDVELVET_LINKS =     new Vector2(1093, 475);

        public static readonly Vector2 MC_IMARITONES_MEMBERS =  new Vector2(720, 234);
        public static readonly Vector2 MC_IMARITONES_LINKS_T =  new Vector2(1093, 456);
        public static readonly Vector2 MC_IMARITONES_LINKS =    new Vector2(1093, 475);

        /// <summary>
        /// The developer grid has two full columns at x 260 and 470, each with three rows 30 apart
        /// (105, 135, 165). The third and fourth columns, at x 770 and 1030, have only the first
        /// row.
        /// </summary>
        public static readonly Vector2 MC_D_DEV1_1 =        new Vector2(260, 105);
        public static readonly Vector2 MC_D_DEV1_2 =        new Vector2(260, 135);
        public static readonly Vector2 MC_D_DEV1_3 =        new Vector2(260, 165);

        public static readonly Vector2 MC_D_DEV2_1 =        new Vector2(470, 105);
        public static readonly Vector2 MC_D_DEV2_2 =        new Vector2(470, 135);
        public static readonly Vector2 MC_D_DEV2_3 =        new Vector2(470, 165);

        public static readonly Vector2 MC_D_DEV3_1 =        new Vector2(770, 105);
        public static readonly Vector2 MC_D_DEV4_1 =        new Vector2(1030, 105);

        public static readonly Vector2 MC_T_TITLE =             new Vector2(638, 115);
        public static readonly Vector2 MC_T_PAGE_NUM =          new Vector2(1050, 115);
        /// <summary>
        /// The page controls share y 600, with next and previous 10 either side of the centre
        /// pair's x 640.
        /// </summary>
        public static readonly Vector2 MC_T_PAGE_NEXT =         new Vector2(650, 600);
        public static readonly Vector2 MC_T_PAGE_CENTRE =       new Vector2(640, 600);
        public static readonly Vector2 MC_T_PAGE_PREV =         new Vector2(630, 600);

        public static readonly Vector2 MC_T_TRANSLATION_TITLE = new Vector2(430, 160);
        public static readonly Vector2 MC_T_TRANSLATION_NAMES = new Vector2(430, 205);

        public static readonly Vector2 MC_T_PROMOVIDEO_TITLE =  new Vector2(882, 160);
        /// <summary>
        /// PROMOVIDEO_NAMES_1 repeats the translation title pair (430, 160), as does BANDS_NAMES_2
        /// below. PROMOVIDEO_TITLE matches SPECIAL_THANKS_TITLE at (882, 160). The numeric suffixes
        /// give one list separate positions.
        /// </summary>
        public static readonly Vector2 MC_T_PROMOVIDEO_NAMES_0 =new Vector2(882, 205);
        public static readonly Vector2 MC_T_PROMOVIDEO_NAMES_1 =new Vector2(430, 160);

        public static readonly Vector2 MC_T_BANDS_TITLE =       new Vector2(430, 373);
        public static readonly Vector2 MC_T_BANDS_NAMES_0 =     new Vector2(430, 423);
        /// <summary>
        /// BANDS_NAMES_0, _1 and _2 are three unrelated positions. Only _2 coincides with another
        /// field's pair.
        /// </summary>
        public static readonly Vector2 MC_T_BANDS_NAMES_1 =     new Vector2(882, 180);
        public static readonly Vector2 MC_T_BANDS_NAMES_2 =     new Vector2(430, 160);

        public static readonly Vector2 MC_T_SPECIAL_THANKS_TITLE= new Vector2(882, 160);
        public static readonly Vector2 MC_T_SPECIAL_THANKS_NAMES= new Vector2(882, 208);

        /// <summary>
        /// Reviewer names sit 20 below their title, whereas special thanks names sit 48 below
        /// theirs.
        /// </summary>
        public static readonly Vector2 MC_T_REVIEWERS_TITLE =   new Vector2(882, 400);
        public static readonly Vector2 MC_T_REVIEWERS_NAMES =   new Vector2(882, 420);

        // Menu Pause
        public static readonly Vector2 MP_OPTION_1 =            new Vector2(640, 310);
        /// <summary>
        /// Pause options share x 640 and step 40 in y from 310. A fourth option would follow at
        /// 430.
        /// </summary>
        public static readonly Vector2 MP_OPTION_2 =            new Vector2(640, 350);
        public static readonly Vector2 MP_OPTION_3 =            new Vector2(640, 390);

        public static readonly Vector2 MSN_UNLOCK_ELEMS =       new Vector2(640, 334);
        /// <summary>
        /// The two unlock lines are 32 apart, and the badge line sits far lower at y 630 with its
        /// own x 480.
        /// </summary>
        public static readonly Vector2 MSN_UNLOCK_ELEMS_2 =     new Vector2(640, 366);
        public static readonly Vector2 MSN_UNLOCK_BADGE =       new Vector2(480, 630);

        // Press Start
        public static readonly Vector2 MFE_PRESS_START =        new Vector2(806, 395);
        /// <summary>
        /// Exit and autosave each have their own position, separate from the press start position.
        /// </summary>
        public static readonly Vector2 MFE_EXIT =               new Vector2(244, 603);
        public static readonly Vector2 MFE_AUTOSAVE =           new Vector2(640, 510);

        // Gig Screen
        // Gig popups - text position
        public static readonly Vector2 A_COUNTER_SCORE =    new Vector2(576, 124);
        public static readonly Vector2 A_INTRO_SONG =       new Vector2(580, 321);
        /// <summary>
        /// INTRO_SONG2 is the INTRO_SONG position moved 5 to the right on the same y 321.
        /// </summary>
        public static readonly Vector2 A_INTRO_SONG2 =      new Vector2(585, 321);
        public static readonly Vector2 A_INTRO_REH_SONG =   new Vector2(640, 328);
        public static readonly Vector2 A_ARCADE_FAIL =      new Vector2(640, 320);
        public static readonly Vector2 A_HIGHSCORE =        new Vector2(530, 340);

        public static readonly Vector2 J_METRO_STRING =     new Vector2(1035, 603);
        public static readonly Vector2 J_METRO_SPEED =      new Vector2(300, 557);

        /// <summary>
        /// The previous and next loop labels share y 604 and are 60 apart in x.
        /// </summary>
        public static readonly Vector2 J_PREVIOUS_LOOP =    new Vector2(260, 604);
        public static readonly Vector2 J_NEXT_LOOP =        new Vector2(320, 604);

        // Lesson and Challenge Screen
        // Lesson popups - text position
        public static readonly Vector2 S_LESSON_NAME =      new Vector2(130, 175);
        /// <summary>
        /// Lesson name, difficulty and back button share x 130 and step 25 in y (175, 200, 225).
        /// </summary>
        public static readonly Vector2 S_LESSON_DIFFICULTY = new Vector2(130, 200);
        public static readonly Vector2 S_LESSON_BUTTON_BACK = new Vector2(130, 225);

        public static readonly Vector2 S_POPUP0_NAME =      new Vector2(640, 360);
        public static readonly Vector2 S_POPUP0_DIFFICULTY =new Vector2(640, 390);

        /// <summary>
        /// Both success lines share x 675 and are 30 apart.
        /// </summary>
        public static readonly Vector2 S_SUCCESS_1 =        new Vector2(675, 320);
        public static readonly Vector2 S_SUCCESS_2 =        new Vector2(675, 350);

        public static readonly Vector2 S_FAIL_NAME =        new Vector2(640, 320);
        public static readonly Vector2 S_FAIL_STRING =      new Vector2(640, 350);
        public static readonly Vector2 S_FAIL_REPEAT =      new Vector2(610, 398);
        public static readonly Vector2 S_FAIL_BUTTON_X =    new Vector2(582, 395);

        // Lesson Screen
        public static readonly Vector2 S_L_LESSON_SKIP =    new Vector2(166, 233);
        public static readonly Vector2 S_L_POPUP1_NAME =    new Vector2(640, 135);
        public static readonly Vector2 S_L_POPUP1_DIFFICULTY = new Vector2(270, 155);
        public static readonly Vector2 S_L_TEST_MODE =      new Vector2(640, 550);
        public static readonly Vector2 S_L_TEST_MODE_BUTTON = new Vector2(555, 541);

        // Challenge Screen
        public static readonly Vector2 S_C_POPUP1_NAME =    new Vector2(520, 260);
        /// <summary>
        /// Challenge popup name and difficulty are 24 apart at x 520. The beat number is shifted
        /// right to x 607, and beat names follow at y 340.
        /// </summary>
        public static readonly Vector2 S_C_POPUP1_DIFFICULTY = new Vector2(520, 284);
        public static readonly Vector2 S_C_POPUP1_BEAT_NUM =new Vector2(607, 315);
        public static readonly Vector2 S_C_POPUP1_BEAT_NAMES = new Vector2(520, 340);

        // Record Screen - text position
        public static readonly Vector2 RS_START =           new Vector2(1030, 110);
        public static readonly Vector2 RS_TIME =            new Vector2(912, 110);

        public static readonly Vector2 RS_SAVE =            new Vector2(640, 300);
        /// <summary>
        /// The save prompt is 40 above yes, and no is 20 below yes, all at x 640.
        /// </summary>
        public static readonly Vector2 RS_YES =             new Vector2(640, 340);
        public static readonly Vector2 RS_NO =              new Vector2(640, 360);

        public static readonly Vector2 RS_LOOP_NAME =       new Vector2(640, 150);
        /// <summary>
        /// RS_WAITING at y 140 sits 10 above RS_LOOP_NAME at 150, on the same x 640.
        /// </summary>
        public static readonly Vector2 RS_WAITING =         new Vector2(640, 140);

        public static readonly Vector2 RS_L_SONG_NAME =     new Vector2(640, 130);
        /// <summary>
        /// RS_L_LOOP_NAME repeats RS_LOOP_NAME's pair. Song name, loop name and time step 20 in y
        /// (130, 150, 170).
        /// </summary>
        public static readonly Vector2 RS_L_LOOP_NAME =     new Vector2(640, 150);
        public static readonly Vector2 RS_L_TIME =          new Vector2(640, 170);

    }
}
