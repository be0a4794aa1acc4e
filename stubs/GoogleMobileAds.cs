// Stand-in for the two ad plugin types that src/GoogleMobileAds/Common names: bare, as nothing calls them.
namespace GoogleMobileAds.Api {
	public class AdSize {
	}

	public class AdRequest {
	}
}
