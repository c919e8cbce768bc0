/*
 * Forwards auction search requests to Net.GProtocol. The short overload sends the player list and
 * page with an empty byte list; the long one adds sort type and price range instead.
 */
using System.Collections.Generic;

public partial class MyClubSceneProtocol
{
	public void OnSend_R_AUCTION_SEARCH(List<int> lstPlayers, int page) {
		Net.GProtocol.OnSend_R_AUCTION_SEARCH(lstPlayers, page, new List<byte>());
	}

	public void OnSend_R_AUCTION_SEARCH(List<int> lstPlayers, int page, int sortType, long minPrice, long maxPrice) {
		Net.GProtocol.OnSend_R_AUCTION_SEARCH(lstPlayers, page, sortType, minPrice, maxPrice);
	}
}
