// Stand-in for the mobile ad plug-in: no ad is served; a banner keeps what it was asked for.
namespace GoogleMobileAds.Api {
	public enum AdPosition { Top, Bottom }

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView {
		public static BannerView Last;
		public readonly AdPosition Position;
		public AdRequest Request;

		public BannerView(string adUnitId, AdSize size, AdPosition position) {
			Position = position;
			Last = this;
		}

		public void LoadAd(AdRequest request) { Request = request; }

		public void Destroy() { Request = null; }
	}
}
