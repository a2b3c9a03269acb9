/*
 * Displays a remotely fetched banner on this object's UITexture. loadbanner reads a delimited
 * response for a click link and an image address, then swaps in the downloaded texture. A click
 * runs makeclick, which fetches the target link from that click link, opens it, and five seconds
 * later reloads the banner.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("NGUI/Interaction/Button")]
public class houseadnew : UIButtonColor
{
public int timer = 0;
public bool destroyads = false;
private string bannerid="YOUR_BANNER_ID";
private Texture2D bannerimg;
private string bannerurl;

private bool loadedinfo;
private float ratioscale;
private float newObjectWidth;
private float newObjectHeight;
public int bwidth=200;
public int bheight=166;
public float bxp=0.75f;
public float byp=0.40f;

public static UIButton current;

void Start()
{
		// Throws if there are fewer than four ancestors, since each parent step dereferences the
		// one before.
		gameObject.transform.parent.transform.parent.transform.parent.transform.parent.name="housead";
		StartCoroutine(loadbanner());
}
void OnClick()
{ 
print("click");
 	StartCoroutine(makeclick());
}

private IEnumerator loadbanner()
{

print(" loadhttp://ads.example/md.request.php?s="+bannerid+"&o=YOUR_CLIENT_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
WWW www=new WWW("http://ads.example/md.request.php?s="+bannerid+"&o=YOUR_CLIENT_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
yield return www;
string[] arr=www.text.Split(new string[] {"-vg-"},System.StringSplitOptions.None);
// Needs three parts, with index 1 as the click link and index 2 as the image address; otherwise
// the current banner stays.
if(arr.Length < 3) yield break;
bannerurl=arr[1];
www=new WWW(arr[2]);
Texture2D oldimg=bannerimg;
	bannerimg=new Texture2D(300,250,TextureFormat.DXT1,false);
yield return www;
www.LoadImageIntoTexture(bannerimg);

print("start "+Screen.width);
newObjectWidth=bwidth;
newObjectHeight=bheight;
loadedinfo=true;
print("loadbanner");
this.gameObject.GetComponent<UITexture>().mainTexture=bannerimg;
// The old texture is freed only after the new one is assigned, so the UITexture never points at a
// destroyed texture.
if(oldimg != null) Destroy(oldimg);
}
private IEnumerator makeclick()
{

WWW www=new WWW(bannerurl+"&givelink=1");

yield return www;
Application.OpenURL(www.text);
StartCoroutine(loadnewbanner());
	}
private IEnumerator loadnewbanner()
{
	yield return new WaitForSeconds(5);
StartCoroutine(loadbanner());
}

}
