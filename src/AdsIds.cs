public static class AdsIds {

	// This game's own store page; a promotion slot that points here is swapped for slot 7.
	public static string appId = "https://play.google.com/store/apps/details?id=com.example.kitty.lunchbox";
}
