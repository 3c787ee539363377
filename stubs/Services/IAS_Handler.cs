// Stand-in for the promotion service, compiled with the game: instead of fetching promo entries it
// fills the empty ones of Config with three plain placeholders (blank images, placeholder links).
using UnityEngine;

public class IAS_Handler : MonoBehaviour {
	public int bannerID;

	void Awake() {
		if (Config.ias_url1==null) {
			Config.ias_url1="https://example.com/promo1";
			Config.ias_url2="https://example.com/promo2";
			Config.ias_url3="https://example.com/promo3";
			Config.ias_image1=new Texture2D(1, 1);
			Config.ias_image2=new Texture2D(1, 1);
			Config.ias_image3=new Texture2D(1, 1);
			Config.ias_imageicon1=new Texture2D(1, 1);
		}
	}
}
