/*
 * Assigns a fixed integer code to each kind of message in the Net namespace. Codes are grouped by
 * feature into blocks that mostly start on a multiple of 100: 7000 account, 7200 quick match, 7300
 * mail items, 7400 club, 7600 shop, 7700 versus, 7800 league, 7900 season, then 8000 and up for
 * missions, friends, champ, mastery, challenge and today mode. Unused gaps lie between most
 * blocks. Most messages come as an R_ member followed by an A_ member whose value is one higher.
 * E_ and N_ members usually stand alone. PROTOCOL_BEGIN, PROTOCOL_GAMESERVER_BEGIN and
 * PROTOCOL_END sit at 1000, 7000 and 7943 among the feature codes.
 */
namespace Net
{
    /// <summary>
    /// No underlying type is given, so it is int. Casting any int to this enum compiles and runs
    /// even when no member has that value, so Enum.IsDefined is needed to tell a listed code from
    /// an unlisted one. A switch over the enum sends unlisted values to its default branch. Every
    /// value is written out, so inserting a member anywhere shifts no other code. Editing a value
    /// changes which name an already-used number maps to. C# also accepts two members with the same
    /// value without complaint, so check for a free number before adding one.
    /// </summary>
    public enum PROTOCOL_TYPE
    {
        /// <summary>
        /// At 1000, PROTOCOL_BEGIN is the smallest value in the enum. Only the user-connect pair
        /// lies between it and the 7000 block.
        /// </summary>
        PROTOCOL_BEGIN  = 1000,

        /// <summary>
        /// The simplest R_/A_ pair: R_USER_CONNECT is 1001 and A_USER_CONNECT is 1002, one higher,
        /// which is the spacing used by nearly every pair below.
        /// </summary>
        R_USER_CONNECT  = 1001,
        A_USER_CONNECT  = 1002,

        /// <summary>
        /// No account message uses 7000 itself. The first account pair starts at 7001, and every
        /// member after this one, up to 9001, has a larger value.
        /// </summary>
        PROTOCOL_GAMESERVER_BEGIN   = 7000,

        /// <summary>
        /// The account codes run from 7001 to 7038 with no holes. A new account code can only be
        /// appended after 7038, where the range up to 7199 is unused.
        /// </summary>
        R_ACCOUNT_LOGIN         = 7001,
        A_ACCOUNT_LOGIN         = 7002,

        /// <summary>
        /// A single E_ member between pairs changes which parity the following R_ members get.
        /// R_ACCOUNT_LOGIN is odd (7001), but after this 7003, R_ACCOUNT_NAMECHECK is even (7004).
        /// Parity therefore cannot tell an R_ code from an A_ code.
        /// </summary>
        E_ACCOUNT_LOGOUT        = 7003,

        R_ACCOUNT_NAMECHECK     = 7004,
        A_ACCOUNT_NAMECHECK     = 7005,

        R_ACCOUNT_CREATE        = 7006,
        A_ACCOUNT_CREATE        = 7007,

        /// <summary>
        /// Two unpaired E_ members at 7008 and 7009 sit side by side. The next pair starts on the
        /// even value 7010.
        /// </summary>
        E_LOAD_GAMEINFO         = 7008,
        E_LOAD_ITEMINFO         = 7009,

        /// <summary>
        /// The three PLAYBOARD pairs use the order MYCLUB, QUICKMATCH, LEAGUE (7010–7015). The
        /// PLAYPATTERN pairs repeat that order at 7016–7021, each exactly six above its PLAYBOARD
        /// counterpart. For example, MYCLUB is 7010 versus 7016.
        /// </summary>
        R_ACCOUNT_PLAYBOARD_MYCLUB  = 7010,
        A_ACCOUNT_PLAYBOARD_MYCLUB  = 7011,

        R_ACCOUNT_PLAYBOARD_QUICKMATCH  = 7012,
        A_ACCOUNT_PLAYBOARD_QUICKMATCH  = 7013,

        R_ACCOUNT_PLAYBOARD_LEAGUE  = 7014,
        A_ACCOUNT_PLAYBOARD_LEAGUE  = 7015,

        R_ACCOUNT_PLAYPATTERN_MYCLUB    = 7016,
        A_ACCOUNT_PLAYPATTERN_MYCLUB    = 7017,

        R_ACCOUNT_PLAYPATTERN_QUICKMATCH    = 7018,
        A_ACCOUNT_PLAYPATTERN_QUICKMATCH    = 7019,

        R_ACCOUNT_PLAYPATTERN_LEAGUE    = 7020,
        A_ACCOUNT_PLAYPATTERN_LEAGUE    = 7021,

        /// <summary>
        /// The MASTERY playboard pair at 7022/7023 follows the six PLAYPATTERN codes rather than
        /// the other PLAYBOARD codes, so the plus-six relation does not cover it.
        /// </summary>
        R_ACCOUNT_PLAYBOARD_MASTERY = 7022,
        A_ACCOUNT_PLAYBOARD_MASTERY = 7023,

        R_ACCOUNT_GAMEINFO          = 7024,
        A_ACCOUNT_GAMEINFO          = 7025,

        E_BROADCAST_MESSAGE         = 7026,
        E_BROADCAST_NOTICE          = 7027,

        /// <summary>
        /// N_GAMENOTI_UPDATE (7028) and E_GAMENOTI_UPDATE (7029) share a stem but are separate
        /// members with different values. Code handling one does not receive the other.
        /// </summary>
        N_GAMENOTI_UPDATE           = 7028,
        E_GAMENOTI_UPDATE           = 7029,


        R_ACCOUNT_CHANGE_NAME       = 7030,
        A_ACCOUNT_CHANGE_NAME       = 7031,

        R_ACCOUNT_EQUIP_SKIN        = 7032,
        A_ACCOUNT_EQUIP_SKIN        = 7033,

        R_ACCOUNT_EQUIP_EMBLEM      = 7034,
        A_ACCOUNT_EQUIP_EMBLEM      = 7035,

        /// <summary>
        /// The two N_ members here list EMBLEM before SKIN, the reverse of the EQUIP pairs just
        /// above, which list SKIN (7032) before EMBLEM (7034).
        /// </summary>
        N_ACCOUNT_ENTER_EMBLEM      = 7036,
        N_ACCOUNT_ENTER_SKIN        = 7037,

        /// <summary>
        /// At 7038, this is the last account code. Everything from 7039 to 7199 is unused before
        /// quick match starts.
        /// </summary>
        N_ACCOUNT_INGAME_QUIT       = 7038,

        //////////////////////////////////////////////////
        //    Mode
        //////////////////////////////////////////////////
        R_QUICKMATCH_INFO       = 7200,
        /// <summary>
        /// The quick match codes run from 7200 to 7233. After R_/A_ pairs start again at 7200, the
        /// R_ members are even until the single E_ members at 7212–7214 change the pattern.
        /// </summary>
        A_QUICKMATCH_INFO       = 7201,

        R_QUICKMATCH_MAININFO   = 7202,
        A_QUICKMATCH_MAININFO   = 7203,

        R_QUICKMATCH_FAVORITTEAM_ADD    = 7204,
        A_QUICKMATCH_FAVORITTEAM_ADD    = 7205,

        R_QUICKMATCH_FAVORITTEAM_REMOVE = 7206,
        A_QUICKMATCH_FAVORITTEAM_REMOVE = 7207,

        R_QUICKMATCH_RANDOM_Q_JOIN      = 7208,
        A_QUICKMATCH_RANDOM_Q_JOIN      = 7209,

        R_QUICKMATCH_RANDOM_Q_CANCEL    = 7210,
        A_QUICKMATCH_RANDOM_Q_CANCEL    = 7211,

        /// <summary>
        /// E_QUICKMATCH_RAMDOM_Q_CANCEL is a separate member from the R_/A_ cancel pair just above
        /// it. The next value, E_NETWORKMATCH_MATCH_END_QUICKMATCH, is placed by value in this
        /// block even though its name starts with NETWORKMATCH. Its MYCLUB and CHAMP counterparts
        /// sit at 7719, 8256 and 8257.
        /// </summary>
        E_QUICKMATCH_RAMDOM_Q_CANCEL    = 7212,
        E_NETWORKMATCH_MATCH_END_QUICKMATCH = 7213,

        /// <summary>
        /// E_MATCH_MATCHING carries no mode in its name but takes a value inside the quick match
        /// range.
        /// </summary>
        E_MATCH_MATCHING                    = 7214,

        /// <summary>
        /// The invite exchange uses runs of three: R_ and A_ followed at once by E_, at 7215–7217.
        /// The same layout repeats for DENY at 7218–7220 and ANSWER at 7221–7223. In each run, the
        /// E_ value is the R_ value plus two.
        /// </summary>
        R_QUICKMATCH_EXERCISE_INVITE    = 7215,
        A_QUICKMATCH_EXERCISE_INVITE    = 7216,

        E_QUICKMATCH_EXERCISE_INVITE    = 7217,


        R_QUICKMATCH_EXERCISE_INVITE_DENY   = 7218,
        A_QUICKMATCH_EXERCISE_INVITE_DENY   = 7219,

        E_QUICKMATCH_EXERCISE_INVITE_DENY   = 7220,


        R_QUICKMATCH_EXERCISE_ANSWER    = 7221,
        A_QUICKMATCH_EXERCISE_ANSWER    = 7222,

        E_QUICKMATCH_EXERCISE_ANSWER    = 7223,


        R_QUICKMATCH_RECORD             = 7224,
        A_QUICKMATCH_RECORD             = 7225,

        R_QUICKMATCH_RECORD_PLAYER      = 7226,
        A_QUICKMATCH_RECORD_PLAYER      = 7227,

        /// <summary>
        /// The AI match start is a single N_ member at 7228, while its end is an R_/A_ pair at
        /// 7229/7230.
        /// </summary>
        N_QUICKMATCH_AI_MATCH_START     = 7228,
        R_QUICKMATCH_AI_MATCH_END       = 7229,
        A_QUICKMATCH_AI_MATCH_END       = 7230,

        R_QUICKMATCH_STATISTICS         = 7231,
        A_QUICKMATCH_STATISTICS         = 7232,

        /// <summary>
        /// N_QUICKMATCH_ENTER at 7233 closes the quick match codes. Values 7234–7299 are unused
        /// before the mail item block.
        /// </summary>
        N_QUICKMATCH_ENTER          = 7233,

        //////////////////////////////////////////////////
        //    MAILITEM
        //////////////////////////////////////////////////
        R_MAILITEM_LIST         = 7300,
        /// <summary>
        /// The mail item block holds three pairs from 7300 to 7305, and 7306–7399 are unused.
        /// </summary>
        A_MAILITEM_LIST         = 7301,

        R_MAILITEM_RECV         = 7302,
        A_MAILITEM_RECV         = 7303,

        R_MAILITEM_DELETE       = 7304,
        A_MAILITEM_DELETE       = 7305,

        //////////////////////////////////////////////////
        //    MyClub
        //////////////////////////////////////////////////
        R_MYCLUB_INFO           = 7400,
        /// <summary>
        /// Club codes are split across two ranges: 7400–7459 here and 7500–7513 further down. The
        /// range 7460–7499 between them is unused.
        /// </summary>
        A_MYCLUB_INFO           = 7401,

        R_MYCLUB_MAININFO       = 7402,
        A_MYCLUB_MAININFO       = 7403,

        /// <summary>
        /// Five N_ members fill 7404–7408 in a row. The pairs that follow therefore start on odd
        /// values, such as R_MYCLUB_CREATE at 7409.
        /// </summary>
        N_MYCLUB_ENTER      = 7404,
        N_MYCLUB_RECRUIT_ENTER = 7405,
        N_MYCLUB_MANAGEMENT_ENTER = 7406,
        N_MYCLUB_MANAGEMENT_STAFF_ENTER = 7407,
        N_MYCLUB_MANAGEMENT_HEADCOACH_ENTER = 7408,

        R_MYCLUB_CREATE         = 7409,
        A_MYCLUB_CREATE         = 7410,

        R_MYCLUB_INVENTORY_EXTEND   = 7411,
        A_MYCLUB_INVENTORY_EXTEND   = 7412,

        R_MYCLUB_LINEUP_SWAP    = 7413,
        A_MYCLUB_LINEUP_SWAP    = 7414,

        R_MYCLUB_LINEUP_REGIST_FROM_INVEN   = 7415,
        A_MYCLUB_LINEUP_REGIST_FROM_INVEN   = 7416,

        R_MYCLUB_LINEUP_REGIST_FROM_FARM   = 7417,
        A_MYCLUB_LINEUP_REGIST_FROM_FARM   = 7418,

        R_MYCLUB_POSITION_SWAP  = 7419,
        A_MYCLUB_POSITION_SWAP  = 7420,

        R_MYCLUB_LINEUP_AUTOSETTING  = 7421,
        A_MYCLUB_LINEUP_AUTOSETTING  = 7422,

        R_MYCLUB_FARM_EXTEND    = 7423,
        A_MYCLUB_FARM_EXTEND    = 7424,

        R_MYCLUB_FARM_REGIST    = 7425,
        A_MYCLUB_FARM_REGIST    = 7426,

        R_MYCLUB_FARM_REGIST_CANCEL = 7427,
        A_MYCLUB_FARM_REGIST_CANCEL = 7428,

        R_MYCLUB_FARM_CHANGE    = 7429,
        A_MYCLUB_FARM_CHANGE    = 7430,

        R_MYCLUB_HEADCOACH_RECRUIT  = 7431,
        A_MYCLUB_HEADCOACH_RECRUIT  = 7432,

        R_MYCLUB_STAFF_RECRUIT      = 7433,
        A_MYCLUB_STAFF_RECRUIT      = 7434,

        R_MYCLUB_PATCH_EQUIP        = 7435,
        A_MYCLUB_PATCH_EQUIP        = 7436,

        R_MYCLUB_PATCH_UNEQUIP      = 7437,
        A_MYCLUB_PATCH_UNEQUIP      = 7438,

        R_MYCLUB_UNIFORM_EQUIP      = 7439,
        A_MYCLUB_UNIFORM_EQUIP      = 7440,

        R_MYCLUB_UNIFORM_UNEQUIP    = 7441,
        A_MYCLUB_UNIFORM_UNEQUIP    = 7442,

        /// <summary>
        /// The card pairs from EXPUP (7443) to CONDITION_RECOVERY (7457) follow one another without
        /// holes. The last club code in this range is the N_ member at 7459.
        /// </summary>
        R_MYCLUB_CARD_EXPUP         = 7443,
        A_MYCLUB_CARD_EXPUP         = 7444,

        R_MYCLUB_CARD_TRAINING      = 7445,
        A_MYCLUB_CARD_TRAINING      = 7446,

        R_MYCLUB_CARD_UPGRADE       = 7447,
        A_MYCLUB_CARD_UPGRADE       = 7448,

        R_MYCLUB_CARD_CHANGE_TRAINING   = 7449,
        A_MYCLUB_CARD_CHANGE_TRAINING   = 7450,

        R_MYCLUB_CARD_CHANGE_SKILLPOINT = 7451,
        A_MYCLUB_CARD_CHANGE_SKILLPOINT = 7452,

        R_MYCLUB_CARD_SKILL_LEVELUP = 7453,
        A_MYCLUB_CARD_SKILL_LEVELUP = 7454,

        R_MYCLUB_CARD_LOCK  = 7455,
        A_MYCLUB_CARD_LOCK  = 7456,

        R_MYCLUB_CARD_CONDITION_RECOVERY    = 7457,
        A_MYCLUB_CARD_CONDITION_RECOVERY    = 7458,

        /// <summary>
        /// N_MYCLUB_OVERALL_SYNC takes 7459. The club codes continue at 7500 with COMBINATE, not at
        /// 7460.
        /// </summary>
        N_MYCLUB_OVERALL_SYNC       = 7459,

        /// <summary>
        /// COMBINATE and SCOUT codes keep the MYCLUB name but share the 75xx hundreds with the
        /// auction codes. The hundreds digit alone does not tell a club code from an auction code.
        /// </summary>
        R_MYCLUB_COMBINATE_INFO     = 7500,
        A_MYCLUB_COMBINATE_INFO     = 7501,

        R_MYCLUB_COMBINATE          = 7502,
        A_MYCLUB_COMBINATE          = 7503,

        R_MYCLUB_COMBINATE_RETRY    = 7504,
        A_MYCLUB_COMBINATE_RETRY    = 7505,

        R_MYCLUB_COMBINATE_RECRUIT  = 7506,
        A_MYCLUB_COMBINATE_RECRUIT  = 7507,

        R_MYCLUB_SCOUT_INFO         = 7508,
        A_MYCLUB_SCOUT_INFO         = 7509,

        R_MYCLUB_SCOUT_SLOTEXTEND   = 7510,
        A_MYCLUB_SCOUT_SLOTEXTEND   = 7511,

        R_MYCLUB_SCOUT_RECRUIT      = 7512,
        A_MYCLUB_SCOUT_RECRUIT      = 7513,

        //////////////////////////////////////////////////
        //    Auction
        //////////////////////////////////////////////////
        R_AUCTION_REGIST_COUNT          = 7514,
        /// <summary>
        /// Auction starts at 7514, directly after R_/A_MYCLUB_SCOUT_RECRUIT (7512/7513), with no
        /// spare value between them. A new club code cannot be placed here without renumbering.
        /// </summary>
        A_AUCTION_REGIST_COUNT          = 7515,

        R_AUCTION_SEARCH                = 7516,
        A_AUCTION_SEARCH                = 7517,

        R_AUCTION_FAVORITE_SEARCH       = 7518,
        A_AUCTION_FAVORITE_SEARCH       = 7519,

        R_AUCTION_DEFAULT_LIST          = 7520,
        A_AUCTION_DEFAULT_LIST          = 7521,

        R_AUCTION_RECV_HOT_ISSUE_PLAYER = 7522,
        A_AUCTION_RECV_HOT_ISSUE_PLAYER = 7523,

        R_AUCTION_FAVORITE_PLAYER_ADD   = 7524,
        A_AUCTION_FAVORITE_PLAYER_ADD   = 7525,

        R_AUCTION_FAVORITE_PLAYER_REMOVE    = 7526,
        A_AUCTION_FAVORITE_PLAYER_REMOVE    = 7527,

        R_AUCTION_REGIST_INFO           = 7528,
        A_AUCTION_REGIST_INFO           = 7529,

        R_AUCTION_REGIST                = 7530,
        A_AUCTION_REGIST                = 7531,

        R_AUCTION_REGIST_CANCEL         = 7532,
        A_AUCTION_REGIST_CANCEL         = 7533,

        R_AUCTION_GOODS_INFO            = 7534,
        A_AUCTION_GOODS_INFO            = 7535,

        R_AUCTION_BID                   = 7536,
        A_AUCTION_BID                   = 7537,

        R_AUCTION_BUYOUT                = 7538,
        A_AUCTION_BUYOUT                = 7539,

        R_AUCTION_REGIST_LIST           = 7540,
        A_AUCTION_REGIST_LIST           = 7541,

        R_AUCTION_BID_LIST              = 7542,
        A_AUCTION_BID_LIST              = 7543,

        R_AUCTION_RECV_SELLER           = 7544,
        A_AUCTION_RECV_SELLER           = 7545,

        R_AUCTION_RECV_BIDDER           = 7546,
        A_AUCTION_RECV_BIDDER           = 7547,

        R_AUCTION_HISTORY_BUY           = 7548,
        A_AUCTION_HISTORY_BUY           = 7549,

        R_AUCTION_HISTORY_REGIST        = 7550,
        A_AUCTION_HISTORY_REGIST        = 7551,

        /// <summary>
        /// Four unpaired E_ members, at 7552–7555, close the auction codes. Values 7556–7599 are
        /// unused.
        /// </summary>
        E_AUCTION_SOLD_SUCCESSFUL       = 7552,
        E_AUCTION_BID_SUCCESSFUL        = 7553,

        E_AUCTION_SOLD_FAIL             = 7554,
        E_AUCTION_BID_FAIL              = 7555,

        //////////////////////////////////////////////////
        //    Shop
        //////////////////////////////////////////////////
        R_SHOP_LIST             = 7600,
        /// <summary>
        /// The shop range 7600–7612 also holds the INVENTORY item use and delete pairs, at
        /// 7606–7609.
        /// </summary>
        A_SHOP_LIST             = 7601,

        R_SHOP_ELEMENT          = 7602,
        A_SHOP_ELEMENT          = 7603,

        R_SHOP_BUY              = 7604,
        A_SHOP_BUY              = 7605,

        R_INVENTORY_ITEM_USE        = 7606,
        A_INVENTORY_ITEM_USE        = 7607,

        R_INVENTORY_ITEM_DELETE     = 7608,
        A_INVENTORY_ITEM_DELETE     = 7609,

        /// <summary>
        /// Three unpaired E_ members for opening packs take 7610–7612.
        /// </summary>
        E_CARDPACK_OPEN             = 7610,
        E_PACKAGE_OPEN              = 7611,

        E_RANDOMPACK_OPEN           = 7612,

        //////////////////////////////////////////////////
        //    Versus
        //////////////////////////////////////////////////
        R_VERSUS_LOBBY_INFO             = 7700,
        /// <summary>
        /// The versus codes run from 7700 to 7752.
        /// </summary>
        A_VERSUS_LOBBY_INFO             = 7701,

        /// <summary>
        /// The single E_ member at 7702 makes the following R_ members odd, for example
        /// R_VERSUS_RECORD_MATCH_HISTORY at 7703.
        /// </summary>
        E_VERSUS_SEASON_REWARD          = 7702,

        R_VERSUS_RECORD_MATCH_HISTORY   = 7703,
        A_VERSUS_RECORD_MATCH_HISTORY   = 7704,

        R_VERSUS_RECORD_TEAM            = 7705,
        A_VERSUS_RECORD_TEAM            = 7706,

        R_VERSUS_RECORD_PLAYER          = 7707,
        A_VERSUS_RECORD_PLAYER          = 7708,

        R_VERSUS_RECORD_TOTAL           = 7709,
        A_VERSUS_RECORD_TOTAL           = 7710,

        R_VERSUS_Q_CANCEL               = 7711,
        A_VERSUS_Q_CANCEL               = 7712,

        R_VERSUS_ACTION_Q_JOIN          = 7713,
        A_VERSUS_ACTION_Q_JOIN          = 7714,

        R_VERSUS_ACTION_Q_EXTEND        = 7715,
        A_VERSUS_ACTION_Q_EXTEND        = 7716,

        R_VERSUS_ACTION_Q_MATCH_CONTINUE    = 7717,
        A_VERSUS_ACTION_Q_MATCH_CONTINUE    = 7718,

        E_NETWORKMATCH_MATCH_END_MYCLUB     = 7719,

        R_VERSUS_HIGHLIGHT_Q_JOIN           = 7720,
        A_VERSUS_HIGHLIGHT_Q_JOIN           = 7721,

        R_VERSUS_HIGHLIGHT_Q_EXTEND         = 7722,
        A_VERSUS_HIGHLIGHT_Q_EXTEND         = 7723,

        R_VERSUS_HIGHLIGHT_MATCH_CONTINUE   = 7724,
        A_VERSUS_HIGHLIGHT_MATCH_CONTINUE   = 7725,

        /// <summary>
        /// The HIGHLIGHT in-game pattern of a PLAYER_CHANGE pair, three N_ members (SKIPPED,
        /// TURNEND, HOLDCONDITION), then a MATCH_END pair is repeated for PLACEMENT at 7745–7751,
        /// offset by 19. For example, TURNEND is 7729 versus 7748.
        /// </summary>
        R_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE = 7726,
        A_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE = 7727,

        N_VERSUS_HIGHLIGHT_INGAME_SKIPPED       = 7728,
        N_VERSUS_HIGHLIGHT_INGAME_TURNEND       = 7729,
        N_VERSUS_HIGHLIGHT_INGAME_HOLDCONDITION = 7730,

        R_VERSUS_HIGHLIGHT_MATCH_END            = 7731,
        A_VERSUS_HIGHLIGHT_MATCH_END            = 7732,

        R_VERSUS_USER_LINEUP                    = 7733,
        A_VERSUS_USER_LINEUP                    = 7734,

        R_VERSUS_USER_TOP_RANK                  = 7735,
        A_VERSUS_USER_TOP_RANK                  = 7736,

        R_VERSUS_PLAYER_PITCHER_TOP_RANK        = 7737,
        A_VERSUS_PLAYER_PITCHER_TOP_RANK        = 7738,

        R_VERSUS_PLAYER_BATTER_TOP_RANK         = 7739,
        A_VERSUS_PLAYER_BATTER_TOP_RANK         = 7740,

        /// <summary>
        /// This member is named MYCLUB but its value lies in the versus range, so grouping follows
        /// the value, not the first word of the name.
        /// </summary>
        R_MYCLUB_CARD_RECORD_VERSUS             = 7741,
        A_MYCLUB_CARD_RECORD_VERSUS             = 7742,

        R_VERSUS_PLACEMENT_MATCH_START          = 7743,
        A_VERSUS_PLACEMENT_MATCH_START          = 7744,

        R_VERSUS_PLACEMENT_PLAYER_CHANGE        = 7745,
        A_VERSUS_PLACEMENT_PLAYER_CHANGE        = 7746,

        N_VERSUS_PLACEMENT_SKIPPED              = 7747,
        N_VERSUS_PLACEMENT_TURNEND              = 7748,
        N_VERSUS_PLACEMENT_HOLDCONDITION        = 7749,

        R_VERSUS_PLACEMENT_MATCH_END            = 7750,
        A_VERSUS_PLACEMENT_MATCH_END            = 7751,
        /// <summary>
        /// E_VERSUS_PLACEMENT_RESULT follows the A_ end code directly, at 7752, and is the last
        /// versus value.
        /// </summary>
        E_VERSUS_PLACEMENT_RESULT               = 7752,

        //////////////////////////////////////////////////
        //    League
        //////////////////////////////////////////////////
        N_LEAGUE_ENTER              = 7800,

        /// <summary>
        /// The league codes run from 7800, taken by N_LEAGUE_ENTER, to 7872. The first pair
        /// therefore starts on the odd value 7801.
        /// </summary>
        R_LEAGUE_INFO               = 7801,
        A_LEAGUE_INFO               = 7802,

        R_LEAGUE_INFO_TEAM          = 7803,
        A_LEAGUE_INFO_TEAM          = 7804,

        R_LEAGUE_INFO_RECORD        = 7805,
        A_LEAGUE_INFO_RECORD        = 7806,

        R_LEAGUE_START              = 7807,
        A_LEAGUE_START              = 7808,

        R_LEAGUE_DESTROY            = 7809,
        A_LEAGUE_DESTROY            = 7810,

        R_LEAGUE_LINEUP_SWAP        = 7811,
        A_LEAGUE_LINEUP_SWAP        = 7812,

        R_LEAGUE_LINEUP_SWAP_FROM_FARM = 7813,
        A_LEAGUE_LINEUP_SWAP_FROM_FARM = 7814,

        R_LEAGUE_POSITION_SWAP      = 7815,
        A_LEAGUE_POSITION_SWAP      = 7816,

        R_LEAGUE_HISTORY            = 7817,
        A_LEAGUE_HISTORY            = 7818,

        R_LEAGUE_MATCH_BREAK_TIME   = 7819,
        A_LEAGUE_MATCH_BREAK_TIME   = 7820,

        /// <summary>
        /// From MATCH_START through REWARD, the league codes have season twins in the same order,
        /// each exactly 93 higher. For example, R_LEAGUE_MATCH_START is 7821 and
        /// R_SEASON_MATCH_START is 7914, and N_LEAGUE_INGAME_TURNEND is 7827 while
        /// N_SEASON_INGAME_TURNEND is 7920.
        /// </summary>
        R_LEAGUE_MATCH_START        = 7821,
        A_LEAGUE_MATCH_START        = 7822,

        R_LEAGUE_MATCH_CONTINUE     = 7823,
        A_LEAGUE_MATCH_CONTINUE     = 7824,

        R_LEAGUE_INGAME_PLAYER_CHANGE   = 7825,
        A_LEAGUE_INGAME_PLAYER_CHANGE   = 7826,

        N_LEAGUE_INGAME_TURNEND         = 7827,

        R_LEAGUE_INGAME_INNING_CHANGE   = 7828,
        A_LEAGUE_INGAME_INNING_CHANGE   = 7829,

        N_LEAGUE_HIGHLIGHT_INGAME_SKIPPED   = 7830,
        N_LEAGUE_INGAME_HOLDCONDITION       = 7831,

        N_LEAGUE_INGAME_PLAYTYPE_CHANGE     = 7832,

        R_LEAGUE_MATCH_END          = 7833,
        A_LEAGUE_MATCH_END          = 7834,

        N_LEAGUE_MATCH_END          = 7835,

        R_LEAGUE_REWARD             = 7836,
        A_LEAGUE_REWARD             = 7837,

        /// <summary>
        /// HRDERBY (7838–7853) and ALLSTAR (7854–7859) codes exist only for league. Because of
        /// them, the postseason twins are no longer 93 apart: R_LEAGUE_POSTSEASON_INFO is 7860 and
        /// R_SEASON_POSTSEASON_INFO is 7931, a difference of 71.
        /// </summary>
        R_LEAGUE_HRDERBY_START      = 7838,
        A_LEAGUE_HRDERBY_START      = 7839,

        R_LEAGUE_HRDERBY_INFO       = 7840,
        A_LEAGUE_HRDERBY_INFO       = 7841,

        R_LEAGUE_HRDERBY_MATCH_START    = 7842,
        A_LEAGUE_HRDERBY_MATCH_START    = 7843,

        R_LEAGUE_HRDERBY_MATCH_CONTINUE = 7844,
        A_LEAGUE_HRDERBY_MATCH_CONTINUE = 7845,

        R_LEAGUE_HRDERBY_INGAME_THROW   = 7846,
        A_LEAGUE_HRDERBY_INGAME_THROW   = 7847,

        R_LEAGUE_HRDERBY_INGAME_HITRESULT   = 7848,
        A_LEAGUE_HRDERBY_INGAME_HITRESULT   = 7849,

        R_LEAGUE_HRDERBY_MATCH_END  = 7850,
        A_LEAGUE_HRDERBY_MATCH_END  = 7851,

        R_LEAGUE_HRDERBY_END        = 7852,
        A_LEAGUE_HRDERBY_END        = 7853,

        R_LEAGUE_ALLSTAR_START      = 7854,
        A_LEAGUE_ALLSTAR_START      = 7855,

        R_LEAGUE_ALLSTAR_END        = 7856,
        A_LEAGUE_ALLSTAR_END        = 7857,

        R_LEAGUE_ALLSTAR_SKIP       = 7858,
        A_LEAGUE_ALLSTAR_SKIP       = 7859,

        R_LEAGUE_POSTSEASON_INFO    = 7860,
        A_LEAGUE_POSTSEASON_INFO    = 7861,

        R_LEAGUE_POSTSEASON_SIMULATION  = 7862,
        A_LEAGUE_POSTSEASON_SIMULATION  = 7863,

        R_LEAGUE_POSTSEASON_MATCH_START = 7864,
        A_LEAGUE_POSTSEASON_MATCH_START = 7865,

        R_LEAGUE_POSTSEASON_MATCH_END   = 7866,
        A_LEAGUE_POSTSEASON_MATCH_END   = 7867,

        R_LEAGUE_POSTSEASON_REWARD      = 7868,
        A_LEAGUE_POSTSEASON_REWARD      = 7869,

        R_LEAGUE_END                    = 7870,
        A_LEAGUE_END                    = 7871,

        /// <summary>
        /// N_LEAGUE_OVERALL_SYNC at 7872 is the last league value. Values 7873–7899 are unused.
        /// </summary>
        N_LEAGUE_OVERALL_SYNC           = 7872,

        //////////////////////////////////////////////////
        //    Season
        //////////////////////////////////////////////////
        R_SEASON_PLAY_INFO          = 7900,
        /// <summary>
        /// The season codes run from 7900 to 7942. R_SEASON_PLAY_INFO at 7900 starts the block and
        /// has no league twin.
        /// </summary>
        A_SEASON_PLAY_INFO          = 7901,

        R_SEASON_INFO               = 7902,
        A_SEASON_INFO               = 7903,

        R_SEASON_INFO_TEAM          = 7904,
        A_SEASON_INFO_TEAM          = 7905,

        R_SEASON_INFO_RECORD        = 7906,
        A_SEASON_INFO_RECORD        = 7907,

        R_SEASON_INFO_ROUND         = 7908,
        A_SEASON_INFO_ROUND         = 7909,

        R_SEASON_START              = 7910,
        A_SEASON_START              = 7911,

        R_SEASON_DESTROY            = 7912,
        A_SEASON_DESTROY            = 7913,

        R_SEASON_MATCH_START        = 7914,
        A_SEASON_MATCH_START        = 7915,

        R_SEASON_MATCH_CONTINUE     = 7916,
        A_SEASON_MATCH_CONTINUE     = 7917,

        R_SEASON_INGAME_PLAYER_CHANGE   = 7918,
        A_SEASON_INGAME_PLAYER_CHANGE   = 7919,

        N_SEASON_INGAME_TURNEND         = 7920,

        R_SEASON_INGAME_INNING_CHANGE   = 7921,
        A_SEASON_INGAME_INNING_CHANGE   = 7922,

        N_SEASON_HIGHLIGHT_INGAME_SKIPPED   = 7923,
        N_SEASON_INGAME_HOLDCONDITION       = 7924,

        N_SEASON_INGAME_PLAYTYPE_CHANGE     = 7925,

        /// <summary>
        /// This MATCH_END pair and the N_SEASON_MATCH_END member right after it mirror the league
        /// layout: a pair at 7926/7927, then the N_ member at 7928.
        /// </summary>
        R_SEASON_MATCH_END          = 7926,
        A_SEASON_MATCH_END          = 7927,

        N_SEASON_MATCH_END          = 7928,

        R_SEASON_REWARD             = 7929,
        A_SEASON_REWARD             = 7930,

        R_SEASON_POSTSEASON_INFO    = 7931,
        A_SEASON_POSTSEASON_INFO    = 7932,

        R_SEASON_POSTSEASON_SIMULATION  = 7933,
        A_SEASON_POSTSEASON_SIMULATION  = 7934,

        R_SEASON_POSTSEASON_MATCH_START = 7935,
        A_SEASON_POSTSEASON_MATCH_START = 7936,

        R_SEASON_POSTSEASON_MATCH_END   = 7937,
        A_SEASON_POSTSEASON_MATCH_END   = 7938,

        R_SEASON_POSTSEASON_REWARD  = 7939,
        A_SEASON_POSTSEASON_REWARD  = 7940,

        R_SEASON_END                = 7941,
        A_SEASON_END                = 7942,

        /// <summary>
        /// PROTOCOL_END is 7943, one above A_SEASON_END (7942). The members from 8000 to 9001 come
        /// after it and have larger values, so it is not the largest value in the enum. A test
        /// bounded by PROTOCOL_END covers none of them.
        /// </summary>
        PROTOCOL_END                = 7943,


        /// <summary>
        /// The daily mission codes start at 8000 without a heading line. The mission codes take
        /// 8000–8019.
        /// </summary>
        R_MISSION_DAILY_INFO        = 8000,
        A_MISSION_DAILY_INFO        = 8001,

        R_MISSION_DAILY_RECV_REWARD = 8002,
        A_MISSION_DAILY_RECV_REWARD = 8003,

        R_MISSION_DAILY_RECV_RESET  = 8004,
        A_MISSION_DAILY_RECV_RESET  = 8005,

        /// <summary>
        /// Four unpaired E_ members take 8006–8009 in a row, so the GROW_REWARD pair starts at the
        /// even value 8010.
        /// </summary>
        E_MISSION_DAILY_CLEAR               = 8006,
        E_MISSION_ACHIEVEMENT_CLEAR         = 8007,
        E_LOAD_MISSION_GROW                 = 8008,
        E_PROGRESS_MISSION_GROW             = 8009,

        R_MISSION_GROW_REWARD               = 8010,
        A_MISSION_GROW_REWARD               = 8011,

        R_MISSION_ACHIEVEMENT_INFO          = 8012,
        A_MISSION_ACHIEVEMENT_INFO          = 8013,

        R_MISSION_ACHIEVEMENT_REWARD        = 8014,
        A_MISSION_ACHIEVEMENT_REWARD        = 8015,

        R_MISSION_HOF_MY_INFO               = 8016,
        A_MISSION_HOF_MY_INFO               = 8017,

        R_MISSION_HOF                       = 8018,
        A_MISSION_HOF                       = 8019,

        //////////////////////////////////////////////////
        //    Friend
        //////////////////////////////////////////////////
        R_FRIEND_INFO                   = 8100,
        /// <summary>
        /// The friend codes form twelve pairs from 8100 to 8123 with no holes.
        /// </summary>
        A_FRIEND_INFO                   = 8101,

        R_FRIEND_LIST                   = 8102,
        A_FRIEND_LIST                   = 8103,

        R_FRIEND_SEARCH                 = 8104,
        A_FRIEND_SEARCH                 = 8105,

        R_FRIEND_REQUEST_RECV_LIST      = 8106,
        A_FRIEND_REQUEST_RECV_LIST      = 8107,

        R_FRIEND_REQUEST_RECV_CONFIRM   = 8108,
        A_FRIEND_REQUEST_RECV_CONFIRM   = 8109,

        R_FRIEND_REQUEST_RECV_DENY      = 8110,
        A_FRIEND_REQUEST_RECV_DENY      = 8111,

        R_FRIEND_REQUEST_SEND_LIST      = 8112,
        A_FRIEND_REQUEST_SEND_LIST      = 8113,

        R_FRIEND_REQUEST_SEND           = 8114,
        A_FRIEND_REQUEST_SEND           = 8115,

        R_FRIEND_REQUEST_SEND_CANCEL    = 8116,
        A_FRIEND_REQUEST_SEND_CANCEL    = 8117,

        R_FRIEND_GIFT_SEND              = 8118,
        A_FRIEND_GIFT_SEND              = 8119,

        R_FRIEND_GIFT_RECV_REWARD       = 8120,
        A_FRIEND_GIFT_RECV_REWARD       = 8121,

        R_FRIEND_REMOVE                 = 8122,
        A_FRIEND_REMOVE                 = 8123,

        /// <summary>
        /// The champ codes run from 8200 to 8260 and have no heading of their own. The blank lines
        /// between them do not mark value gaps, since the values still climb by one.
        /// </summary>
        R_CHAMP_LOBBY_INFO              = 8200,
        A_CHAMP_LOBBY_INFO              = 8201,

        R_CHAMP_USER_MYCLUB_INFO        = 8202,
        A_CHAMP_USER_MYCLUB_INFO        = 8203,

        R_CHAMP_JOININFO                = 8204,
        A_CHAMP_JOININFO                = 8205,
        R_CHAMP_JOININFO_MEMBER         = 8206,
        A_CHAMP_JOININFO_MEMBER         = 8207,

        R_CHAMP_SERVER_CONFIG           = 8208,
        A_CHAMP_SERVER_CONFIG           = 8209,
        R_CHAMP_DEFAULT_LIST            = 8210,
        A_CHAMP_DEFAULT_LIST            = 8211,
        R_CHAMP_SEARCH                  = 8212,
        A_CHAMP_SEARCH                  = 8213,

        R_CHAMP_CREATE                  = 8214,
        A_CHAMP_CREATE                  = 8215,

        R_CHAMP_PASSWORD_CHECK          = 8216,
        A_CHAMP_PASSWORD_CHECK          = 8217,
        R_CHAMP_JOIN                    = 8218,
        A_CHAMP_JOIN                    = 8219,

        R_CHAMP_SECRET_CHECK            = 8220,
        A_CHAMP_SECRET_CHECK            = 8221,
        /// <summary>
        /// Two singles sit side by side at 8222 and 8223, an E_ member and an N_ member, and pairs
        /// start on even values again at 8224.
        /// </summary>
        E_CHAMP_INVITE                  = 8222,
        N_CHAMP_INVITE_ANSWER           = 8223,

        R_CHAMP_USER_LINEUP_INFO        = 8224,
        A_CHAMP_USER_LINEUP_INFO        = 8225,

        R_CHAMP_LINEUP_UPDATE           = 8226,
        A_CHAMP_LINEUP_UPDATE           = 8227,
        R_CHAMP_LINEUP_POSITION_SWAP    = 8228,
        A_CHAMP_LINEUP_POSITION_SWAP    = 8229,
        R_CHAMP_LINEUP_SWAP             = 8230,
        A_CHAMP_LINEUP_SWAP             = 8231,
        
        R_CHAMP_OFFICIAL_INFO           = 8232,
        A_CHAMP_OFFICIAL_INFO           = 8233,
        /// <summary>
        /// The single E_ member at 8234 makes the next R_ member odd: R_CHAMP_OFFICIAL_JOIN is
        /// 8235.
        /// </summary>
        E_CHAMP_TOURNAMENT_REWARD_EX    = 8234,
        R_CHAMP_OFFICIAL_JOIN           = 8235,
        A_CHAMP_OFFICIAL_JOIN           = 8236,
        R_CHAMP_OFFICIAL_ENTER          = 8237,
        A_CHAMP_OFFICIAL_ENTER          = 8238,
        R_CHAMP_OFFICIAL_REWARD_INFO    = 8239,
        A_CHAMP_OFFICIAL_REWARD_INFO    = 8240,
        R_CHAMP_PRELIMINARY_INFO        = 8241,
        A_CHAMP_PRELIMINARY_INFO        = 8242,
        R_CHAMP_PRELIMINARY_RESULT      = 8243,
        A_CHAMP_PRELIMINARY_RESULT      = 8244,
        /// <summary>
        /// E_CHAMP_PRELIMINARY_RESULT at 8245 follows its R_/A_ pair (8243/8244), the same layout
        /// as the quick match invite runs.
        /// </summary>
        E_CHAMP_PRELIMINARY_RESULT      = 8245,
        R_CHAMP_PRELIMINARY_INFO_RANK_TOP  = 8246,
        A_CHAMP_PRELIMINARY_INFO_RANK_TOP  = 8247,
        R_CHAMP_PRELIMINARY_INFO_RANK_MY   = 8248,
        A_CHAMP_PRELIMINARY_INFO_RANK_MY   = 8249,

        R_CHAMP_PRELIMINARY_Q_JOIN                      = 8250,
        A_CHAMP_PRELIMINARY_Q_JOIN                      = 8251,
        R_CHAMP_PRELIMINARY_Q_CANCEL                    = 8252,
        A_CHAMP_PRELIMINARY_Q_CANCEL                    = 8253,
        R_CHAMP_PRELIMINARY_MATCH_CONTINUE              = 8254,
        A_CHAMP_PRELIMINARY_MATCH_CONTINUE              = 8255,

        E_NETWORKMATCH_MATCH_END_CHAMP                  = 8256,
        E_NETWORKMATCH_MATCH_END_CHAMP_PRELIMINARY      = 8257,

        R_CHAMP_PRELIMINARY_MATCH_COUNT                 = 8258,
        A_CHAMP_PRELIMINARY_MATCH_COUNT                 = 8259,

        /// <summary>
        /// The single at 8260 closes the champ codes. The mastery codes start at 8300.
        /// </summary>
        E_CHAMP_OFFICIAL_TOURNAMENT_START               = 8260,

        //////////////////////////////////////////////////
        //    Mastery
        //////////////////////////////////////////////////
        R_ACCOUNT_MASTERY_LEVELUP   = 8300,
        /// <summary>
        /// The mastery codes take 8300–8303. The playboard mastery pair stays in the account range
        /// at 7022/7023.
        /// </summary>
        A_ACCOUNT_MASTERY_LEVELUP   = 8301,

        R_MASTERY_PAGE_RESET        = 8302,
        A_MASTERY_PAGE_RESET        = 8303,

        //////////////////////////////////////////////////
        //    Challenge
        //////////////////////////////////////////////////
        R_CHALLENGE_MAIN_ENTER          = 8400,
        /// <summary>
        /// The challenge codes run from 8400 to 8437. Each WEEKLY code is its DAILY twin plus six:
        /// the HR race lobby entry is 8404 versus 8410, and the tie break lobby entry is 8418
        /// versus 8424.
        /// </summary>
        A_CHALLENGE_MAIN_ENTER          = 8401,

        R_CHALLENGE_LOBBY_ENTER         = 8402,
        A_CHALLENGE_LOBBY_ENTER         = 8403,

        R_CHALLENGE_HR_RACE_DAILY_LOBBY_ENTER   = 8404,
        A_CHALLENGE_HR_RACE_DAILY_LOBBY_ENTER   = 8405,

        R_CHALLENGE_HR_RACE_DAILY_INGAME_START  = 8406,
        A_CHALLENGE_HR_RACE_DAILY_INGAME_START  = 8407,

        R_CHALLENGE_HR_RACE_DAILY_INGAME_END    = 8408,
        A_CHALLENGE_HR_RACE_DAILY_INGAME_END    = 8409,

        R_CHALLENGE_HR_RACE_WEEKLY_LOBBY_ENTER  = 8410,
        A_CHALLENGE_HR_RACE_WEEKLY_LOBBY_ENTER  = 8411,

        R_CHALLENGE_HR_RACE_WEEKLY_INGAME_START = 8412,
        A_CHALLENGE_HR_RACE_WEEKLY_INGAME_START = 8413,

        R_CHALLENGE_HR_RACE_WEEKLY_INGAME_END   = 8414,
        A_CHALLENGE_HR_RACE_WEEKLY_INGAME_END   = 8415,

        /// <summary>
        /// Two unpaired N_ members for the HR race take 8416 and 8417. The tie break block then
        /// starts at the even value 8418.
        /// </summary>
        N_CHALLENGE_HR_RACE_TURNEND             = 8416,
        N_CHALLENGE_HR_RACE_BURNING_STATE       = 8417,

        R_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER     = 8418,
        A_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER     = 8419,
        R_CHALLENGE_TIE_BREAK_DAILY_INGAME_START    = 8420,
        A_CHALLENGE_TIE_BREAK_DAILY_INGAME_START    = 8421,
        R_CHALLENGE_TIE_BREAK_DAILY_INGAME_END      = 8422,
        A_CHALLENGE_TIE_BREAK_DAILY_INGAME_END      = 8423,

        R_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER    = 8424,
        A_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER    = 8425,
        R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START   = 8426,
        A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START   = 8427,
        R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END     = 8428,
        A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END     = 8429,

        N_CHALLENGE_TIE_BREAK_TURNEND               = 8430,
        /// <summary>
        /// N_CHALLENGE_FORCE_QIUT at 8431 is unpaired and sits between the tie break codes and the
        /// weekly play-count pair.
        /// </summary>
        N_CHALLENGE_FORCE_QIUT                      = 8431,

        R_CHALLENGE_WEEKLY_BUY_PLAY_COUNT           = 8432,
        A_CHALLENGE_WEEKLY_BUY_PLAY_COUNT           = 8433,

        R_CHALLENGE_WEEKLY_USER_RANK                = 8434,
        A_CHALLENGE_WEEKLY_USER_RANK                = 8435,

        R_CHALLENGE_FORMER_RANKER                   = 8436,
        A_CHALLENGE_FORMER_RANKER                   = 8437,

        //////////////////////////////////////////////////
        //    TodayMode
        //////////////////////////////////////////////////
        R_TODAYMODE_TIME_STATUS         = 8500,
        /// <summary>
        /// The today mode codes run from 8500 to 8528.
        /// </summary>
        A_TODAYMODE_TIME_STATUS         = 8501,

        R_DAILY_ONE_PICK_MAIN           = 8502,
        A_DAILY_ONE_PICK_MAIN           = 8503,
        R_DAILY_ONE_PICK_PLAYER_LIST    = 8504,
        /// <summary>
        /// Unlike the surrounding pairs, this R_/A_ pair is not adjacent.
        /// R_DAILY_ONE_PICK_PLAYER_LIST is 8504, this E_ member is 8505, and the A_ member is 8506,
        /// two above its R_.
        /// </summary>
        E_DAILY_ONE_PICK_PLAYER_LIST    = 8505,
        A_DAILY_ONE_PICK_PLAYER_LIST    = 8506,
        R_DAILY_ONE_PICK_VIEW_DETAIL    = 8507,
        A_DAILY_ONE_PICK_VIEW_DETAIL    = 8508,
        R_DAILY_ONE_PICK_PLAYER_CHOICE  = 8509,
        A_DAILY_ONE_PICK_PLAYER_CHOICE  = 8510,
        R_DAILY_ONE_PICK_WEEKLY_RANKING = 8511,
        A_DAILY_ONE_PICK_WEEKLY_RANKING = 8512,
        /// <summary>
        /// The single E_ member at 8513 makes the LIVE_PREDICT pairs start on the even value 8514.
        /// </summary>
        E_DAILY_ONE_PICK_WEEKLY_RANK_REWARD = 8513,

        R_LIVE_PREDICT_MAIN             = 8514,
        A_LIVE_PREDICT_MAIN             = 8515,
        R_LIVE_PREDICT_TEAM_CHOICE      = 8516,
        A_LIVE_PREDICT_TEAM_CHOICE      = 8517,
        /// <summary>
        /// The single E_ member at 8518 changes the parity again, so
        /// R_LIVE_PREDICT_TEAM_DETAIL_INFO is 8519.
        /// </summary>
        E_LIVE_PREDICT_HIT_RESULT       = 8518,
        R_LIVE_PREDICT_TEAM_DETAIL_INFO = 8519,
        A_LIVE_PREDICT_TEAM_DETAIL_INFO = 8520,
        R_LIVE_PREDICT_REAL_SCORE       = 8521,
        A_LIVE_PREDICT_REAL_SCORE       = 8522,
        R_LIVE_PREDICT_REAL_LINEUP      = 8523,
        A_LIVE_PREDICT_REAL_LINEUP      = 8524,

        /// <summary>
        /// This SEASON_BRIEF_INFO pair lies in the today mode range, not with the season codes at
        /// 7900–7942.
        /// </summary>
        R_SEASON_BRIEF_INFO             = 8525,
        A_SEASON_BRIEF_INFO             = 8526,
        /// <summary>
        /// This pair, at 8527/8528, is the last one in the enum. The two single N_ members after it
        /// jump to 9000 and 9001, leaving 8529–8999 unused.
        /// </summary>
        R_TODAYMODE_BRIEF_INFO       = 8527,
        A_TODAYMODE_BRIEF_INFO       = 8528,

        //////////////////////////////////////////////////
        //    Mission Notify
        //////////////////////////////////////////////////
        N_MISSION_OUTBREAK_REWARD       = 9000,

        //////////////////////////////////////////////////
        //    Command
        //////////////////////////////////////////////////
        N_COMMAND_CHEAT                 = 9001,
    }
}
