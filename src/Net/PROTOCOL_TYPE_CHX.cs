/*
 * Numbers the championship server's messages in one enum, from 30000 to 30031. Most entries are
 * grouped as request and answer pairs, with the pushes and notices that have no partner gathered
 * at the end.
 */
namespace Net
{
    /// <summary>
    /// Message codes of the championship server (SERVER_TYPE.CHAMPSERVER). R_ is a request, A_ its
    /// answer at one higher, E_ an event the server pushes, N_ a notice that gets no answer.
    /// </summary>
    public enum PROTOCOL_TYPE_CHX
    {
        /// <summary>
        /// Start of the range. It has no request or answer partner, and the real codes begin just
        /// above it.
        /// </summary>
        PROTOCOL_BEGIN                          = 30000,

        R_USER_JOIN                             = 30001,
        A_USER_JOIN                             = 30002,

        R_CHAMP_INFO                            = 30003,
        A_CHAMP_INFO                            = 30004,

        R_CHAMP_INVITE                          = 30005,
        A_CHAMP_INVITE                          = 30006,
        /// <summary>
        /// Invite failure has its own pushed code, separate from the invite's answer.
        /// </summary>
        E_CHAMP_INVITE_FAIL                     = 30007,

        R_CHAMP_MATCH_CONTINUE                  = 30008,
        A_CHAMP_MATCH_CONTINUE                  = 30009,

        R_CHAMP_MATCH_START                     = 30010,
        A_CHAMP_MATCH_START                     = 30011,

        R_CHAMP_QUIT                            = 30012,
        A_CHAMP_QUIT                            = 30013,
        /// <summary>
        /// Quit has both an answer and a pushed event, as start time reduction does below.
        /// </summary>
        E_CHAMP_QUIT                            = 30014,

        R_CHAMP_STARTTIME_REDUCTION             = 30015,
        A_CHAMP_STARTTIME_REDUCTION             = 30016,
        E_CHAMP_STARTTIME_REDUCTION             = 30017,

        R_CHAMP_TEST                            = 30018,
        A_CHAMP_TEST                            = 30019,

        R_CHAMP_TOURNAMENT_REWARD               = 30020,
        A_CHAMP_TOURNAMENT_REWARD               = 30021,

        /// <summary>
        /// The codes from 30022 to 30029 are pushes with no request of their own.
        /// </summary>
        E_CHAMP_CANCEL                          = 30022,
        E_CHAMP_CHAMGE_READY_STATE              = 30023,
        E_CHAMP_JOIN                            = 30024,
        E_CHAMP_MATCH_RESULT                    = 30025,
        E_CHAMP_TOURNAMENT_START                = 30026,
        E_CHAMP_TOURNAMENT_UPDATE               = 30027,
        E_CHAMP_TOURNAMENT_END                  = 30028,
        E_MATCH_MATCHING_CHAMP                  = 30029,

        /// <summary>
        /// The last two codes are notices, which get no answer.
        /// </summary>
        N_CHAMP_SCENE_OUT                       = 30030,
        N_CHAMP_TEST_FORCE_REGIST               = 30031,
    }
}
