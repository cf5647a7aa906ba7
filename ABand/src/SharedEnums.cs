namespace ABand
{
    #region Enums

    /// <summary>
    /// The alignement of the strings we are writting
    /// </summary>
    public enum eAlignment
    {
        Left,
        Centre,
        Right,
    }

    /// <summary>
    /// Enum that specifies wich badge we are saving, it refers to the badges array.
    /// </summary>
    public enum eBadges
    {
        Arcade,
        Loops,
        Record,
        Hits,
        Lessons,
        Challenges,
        /// <summary>
        /// Total is a count of the badges, not a badge.
        /// </summary>
        Total,
    }

    /// <summary>
    /// Enum that specifies the type of button that we are using.
    /// </summary>
    public enum eButtonType
    {
        A,
        B,
        X,
        Y,
        SplashA,
        SplashB,
        Back,
    }

    /// <summary>
    /// Enum that specifies the state of the button, affecting the way it is drawn.
    /// </summary>
    public enum eButtonState
    {
        Selected,
        NotSelected,
        Active,
        FadeOut,
        FadeIn,
    }

    /// <summary>
    /// Enum that specify which type of drumkit the player has selected
    /// </summary>
    public enum eDrumkitType
    {
        GH,
        RB,
        NotSelected,
    }

    /// <summary>
    /// Enum to get a reference to all the available sound effects
    /// </summary>
    public enum eFXSound
    {
        Flame,
        DrumSolo,
        Move,
        MoveList,
        Enter,
        Back,
        Add,
        GarageDoor,
        Car_in,
        Car_out,
        NeonLoop,
        StartGig,
        Flash,
        ChainFast,
        Paper,
        Sliding,
        Page,
        Godzilla,
        Beep,
        Celo,
        Delete,
        EvilLaugh,
        Pause,
        RetroGame,
        Siren,
        Sparks,
        Stamp,
        Electricity,
        CarAlarm,
        Drill,
        Footsteps,
        PoliceSiren,
        Snake,
        Metronome,
        ArcadeFail,
        Cheering_High,
        Cheering_Med,
        Cheering_Low,
        Booing,
        CrowdGood,
        CrowdBad,
        TicketIn,
        TicketTear,
        TicketOut,
        TickNumbers,
        LightsOn,
        PopLives,
        BrokenStick,
        PaperBall,
        DegreeCounter,
        FailSchool,
        FireRoar,
        Flapping,
        BirdLesson,
        MetronomeCStart,
        RobotReady,
        RobotStart,
        Gorilla,
        Hawk,
        Stage,
        Engine,
        ChainSlow,
        Rain,
        Screen,
        AmbianceMenuLesson,
        AmbianceMChallenge,
        AmbianceCredits,
        AmbianceJam,
        AmbianceRehearsal,
        AmbienceLesson,
        AmbianceFail,
        MetronomeChallenge,
        FireLoop,
        Jungle,
        Total,
    }


    /// <summary>
    /// Enum to know what screen/gameplay we are on
    /// </summary>
    public enum eGameState
    {
        Splash,
        Arcade,
        JamSession,
        Solo,
        Lessons,
        Degree,
        Record,
        Listen,
        MenuFrontEnd,
        MenuMain,
        MenuPause,
        MenuDrumSelect,
        MenuSchool,
        MenuStage,
        MenuGarage,
        MenuRecordStudio,
        MenuCredits,
    }

    /// <summary>
    /// Enua to specify the minigame play state.
    /// </summary>
    public enum eGameplayState
    {
        Intro,
        UserTurn,
        NPCTurn,
        Wait,
        Autoplay,
        AutoplayRehearsal,
        Result,
    }

    /// <summary>
    /// Enum to specify all the game's inputs.
    /// </summary>
    public enum eInput
    {
        Up,
        Down,
        Right,
        Left,
        Enter,
        A,
        B,
        Y,
        X,
        Back,
        Start,
        Pause,

        Cymbal1,
        Cymbal2,
        Snare1,
        Snare2,
        TomTom,
        Bass,

        Cymbal1Audio,
        Cymbal2Audio,
        Snare1Audio,
        Snare2Audio,
        TomTomAudio,
        BassAudio,

        /// <summary>
        /// Total comes last so that it can serve as the count of inputs.
        /// </summary>
        Total,
    }

    /// <summary>
    /// Enum that specifies the possible game's instruments (drum parts).
    /// </summary>
    public enum eInstruments
    {
        Cymbal1,
        Cymbal2,
        Snare1,
        Snare2,
        TomTom,
        Bass,
        /// <summary>
        /// Total is a count, not a drum part. None comes after it and marks an empty slot.
        /// </summary>
        Total,
        None,
    }


    /// <summary>
    /// Enum to specify all the languages we allow.
    /// </summary>
    public enum eLanguage
    {
        English,
        Spanish,
        French,
        Italian,
        German,
    }

    /// <summary>
    /// Enum that specifies the playing state of a medal.
    /// </summary>
    public enum eMedalState
    {
        NotSelected,    // Just not selected
        Selected,       // Selected, updating score
        Disable,        // Already gone
        Starting,       // We have input to start
    }

    /// <summary>
    /// Enum that specifies the different types of medal that we have got.
    /// </summary>
    public enum eMedalType
    {
        notPlay,
        bronze,
        silver,
        gold,
    }

    /// <summary>
    /// Enum that specifies the result of a move.
    /// </summary>
    public enum eMoveResult
    {
        /// <summary>
        /// The numeric values are set explicitly: the hit grades Miss, Poor, Good and Perfect have
        /// values 0, 1, 3 and 4, and Gone and None sit above them.
        /// </summary>
        Perfect = 4,
        Good = 3,
        Poor = 1,
        Miss = 0,
        Gone = 5,
        None = 6,
    }

    /// <summary>
    /// Enum to grant special effects to the users
    /// </summary>
    public enum eParticleEffects
    {
        Intro,
        RecordSparkles,
        LightSparkles,
        MenuArcade,
        MenuStageBeam,
        Rain,
        DrumkitSelection,
        ArcadeRed,
        ArcadeGreen,
        ArcadeYellow,
        ArcadeOrange,
        ArcadeBlue,
        ArcadePurple,
        SoloGreen,
        SoloRed,
        SoloYellow,
        SoloOrange,
        SoloBlue,
        SoloPurple,
        Count
    }


    /// <summary>
    /// Enum to know what state of the playlist it should be.
    /// </summary>
    public enum ePlaylistState
    {
        Play,
        NotPlay,
        Stop,
        FadeIn,
        FadeOut,
        Mute,
        Resume,
    }

    /// <summary>
    /// Enum the specifies the different modes of the storage.
    /// </summary>
    public enum eSaveLoadMode
    {
        None,           // No saving or loading
        LoadAll,        // Loading everything
        LoadProfile,    // Loading profile
        SaveProfile,    // Saving profile
        LoadSongs,      // Loading songs
        SaveSongs,      // Saving songs
    }

    #endregion
}
