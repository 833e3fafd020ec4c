/*
 * Shows a clickable banner ad on an NGUI button. loadbanner requests a text response and takes a
 * click URL and an image URL from it. It then downloads the image into a texture and puts it on
 * the object's UITexture. A click runs makeclick, which asks the click URL for a link and opens it
 * if it is an http or https address. Five seconds later a fresh banner is loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("NGUI/Interaction/Button")]
public class houseadnew : UIButtonColor{
	public string bannerid = "YOUR_BANNER_ID";
	public int bwidth = 200;
	public int bheight = 166;
	public float bxp = 0.75f;
	public float byp = 0.4f;
	public int timer;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public bool destroyads = false;
	
	private Texture2D bannerimg;
	private string bannerurl;
	private bool loadedinfo = false;
	private float ratioscale;
	private float newObjectWidth;
	private float newObjectHeight;
	
	public static UIButton current;
	
	void Start(){
		// Renames the object four levels up the hierarchy, so each of those parents must exist or
		// this line throws.
		transform.parent.parent.parent.parent.name = "housead";
		StartCoroutine(loadbanner());
	}

	
	void OnClick(){
		print("click");
		StartCoroutine(makeclick());
	}

	IEnumerator loadbanner(){
		print(" loadhttp://ads.example/md.request.php?s="+bannerid+"&o=YOUR_DEVICE_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
		WWW www = new WWW("http://ads.example/md.request.php?s="+bannerid+"&o=YOUR_DEVICE_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
		yield return www;
		
		// The response is split on "-vg-": element 1 is the click URL and element 2 is the image
		// URL. Without both, the banner is fetched again five seconds later.
		string[] arr = www.text.Split(new [] {"-vg-"}, System.StringSplitOptions.None);
		if (arr.Length < 3) {
			StartCoroutine(loadnewbanner());
			yield break;
		}
		bannerurl = arr[1];

		www = new WWW(arr[2]);
		// The image is loaded into a 300x250 RGB texture without mipmaps, made once and reused by
		// each reload.
		if (bannerimg == null)
			bannerimg = new Texture2D(300,250,TextureFormat.RGB24,false);
		yield return www;
		www.LoadImageIntoTexture(bannerimg);

		print("start " + Screen.width);
		newObjectWidth = bwidth;
		newObjectHeight = bheight;
		loadedinfo = true;
		print("loadbanner");
		// A UITexture on this same object is required to show the banner.
		this.gameObject.GetComponent<UITexture>().mainTexture = bannerimg;
		
	}
	
	IEnumerator makeclick(){
		// The link request appends &givelink=1 to the click URL saved by loadbanner.
		WWW www = new WWW(bannerurl+"&givelink=1");
		yield return www;
		// Only an absolute URI with an http or https scheme is opened; any other text, including
		// an empty response, is ignored.
		if (isweblink(www.text)) {
			Application.OpenURL(www.text);
		}
		
		// A new banner is loaded five seconds after every click, whether or not a link was opened.
		StartCoroutine(loadnewbanner());
	}

	private static bool isweblink(string link){
		System.Uri uri;
		return System.Uri.TryCreate(link, System.UriKind.Absolute, out uri)
			&& (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps);
	}
	IEnumerator loadnewbanner(){
		yield return new WaitForSeconds(5.0f);
		StartCoroutine(loadbanner());
	}
}
