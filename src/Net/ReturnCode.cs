namespace Net
{
    /// <summary>
    /// Server result codes carried in the first Int16 of every answer. Below 10000 the request
    /// succeeded (S_), from 10000 up it failed (E_, and the championship status codes).
    /// </summary>
    public enum ReturnCode : ushort
    {
        S_SUCCESS                           = 0,
        S_PAGE_IS_LASTPAGE                  = 1,
        S_PLAYER_IS_MAILSEND                = 2,
        S_AUCTION_SOLD_SUCCESS_RECV         = 3,
        S_AUCTION_SOLD_FAIL_RECV            = 4,
        S_AUCTION_BUY_SUCCESS_RECV          = 5,
        S_AUCTION_BUY_FAIL_RECV             = 6,
        S_VERSUS_HIGHLIGHT_MATCHING_FAIL    = 7,

        E_ACCOUNT_DUPLICATED_NAME           = 10001,
        E_STRING_INVAILED_LENGTH            = 10002,
        E_STRING_INVAILED                   = 10003,
        E_STRING_EXISTS_SLANG               = 10004,
        E_MYCLUB_NEED_CREATE                = 10010,

        S_CHAMP_STATUS_WRONG                = 10020,
        S_CHAMP_BELOW_MINIMUM               = 10021,
        S_CHAMP_MATCH_MISS_MATCH            = 10022,
    }
}
