namespace Net
{
    /// <summary>
    /// Message codes of the match-room server (SERVER_TYPE.ASERVER). R_ is a request, A_ its answer
    /// at one higher, E_ an event the server pushes, N_ a notice that gets no answer.
    /// </summary>
    public enum PROTOCOL_TYPE_AX
    {
        PROTOCOL_BEGIN                          = 20000,

        R_USER_JOIN                             = 20001,
        A_USER_JOIN                             = 20002,

        R_MATCHROOM_DESTROY                     = 20003,
        A_MATCHROOM_DESTROY                     = 20004,
        E_MATCHROOM_DESTROY                     = 20005,

        R_MATCHROOM_EXPEL                       = 20006,
        A_MATCHROOM_EXPEL                       = 20007,
        E_MATCHROOM_EXPEL                       = 20008,

        R_MATCHROOM_GAME_CHANGE                 = 20009,
        A_MATCHROOM_GAME_CHANGE                 = 20010,
        E_MATCHROOM_GAME_CHANGE                 = 20011,

        R_MATCHROOM_HOME_AWAY_CHANGE            = 20012,
        A_MATCHROOM_HOME_AWAY_CHANGE            = 20013,
        E_MATCHROOM_HOME_AWAY_CHANGE            = 20014,

        R_MATCHROOM_READY                       = 20015,
        A_MATCHROOM_READY                       = 20016,
        E_MATCHROOM_READY                       = 20017,

        R_MATCHROOM_USER_CHANGE                 = 20018,
        A_MATCHROOM_USER_CHANGE                 = 20019,
        E_MATCHROOM_USER_CHANGE                 = 20020,

        R_NETWORKMATCH_LOAD_USERLINEUP_DATA     = 20021,
        A_NETWORKMATCH_LOAD_USERLINEUP_DATA     = 20022,
        E_NETWORKMATCH_LOAD_USERLINEUP_DATA     = 20023,

        E_NETOWRKMATCH_MATCH_ENTER              = 20024,

        N_MATCH_STATUS                          = 20025,
        E_MATCH_STATUS                          = 20026,

        E_MATCH_GAME_RESULT                     = 20027,

        // Reports of a match's steps (Match.MatchProtocol); the match room keeps what they carry.
        N_MATCH_SITUATION                       = 20028,
        N_MATCH_HIT                             = 20029,
        N_MATCH_THROWEND                        = 20030,
        N_MATCH_PLAYPATTERN                     = 20031,
        N_MATCH_SWITCH_DEFFORM                  = 20032,
        N_MATCH_ATTACKER_CHANGE_TOBASE          = 20033,
    }
}
