/*
 * Fills a single news detail view. Create clears the labels and picture, then posts the anid with
 * form type 2 to news.php, and Load passes the JSON reply to SetInfo. SetInfo writes each array
 * element into the same widgets, so when several elements arrive the last one stays on screen. An
 * empty array leaves the view cleared, and on error only a log entry is made.
 */
using UnityEngine;
using System.Collections;

using JsonFx.Json;

public class CreateNews : MonoBehaviour {

    public WebImage _webimage;
    public UILabel _LabTitle;
    public UILabel _LabTime;
    public UILabel _LabLocation;
    public UILabel _LabContent;
  

  
    string strAPIConnect;
    string strJson;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}




    /// <summary>
    /// Runs before each request, so a failed or empty reply shows blank fields instead of the
    /// previous item.
    /// </summary>
    void Init()
    {
        _LabTitle.text = string.Empty;
        _LabTime.text = string.Empty;
        _LabLocation.text = string.Empty;
        _LabContent.text = string.Empty;
        _webimage.OnDestroy();
    }




    public void Create(string anid)
    {
        Init();

        strAPIConnect = PlayerPrefs.GetString("APIConnect");

        WWWForm f = new WWWForm();
        f.AddField("type", "2");
        f.AddField("anid", anid);

        WWW w = new WWW(strAPIConnect + "news.php", f);
        StartCoroutine(Load(w));
    }

    IEnumerator Load(WWW w)
    {
        yield return w;
        if (w.error == null)
        {
            strJson = w.text;
            SetInfo();
        }
        else
        {
            Debug.Log(w.error);
        }
    }

    public class JsonData
    {
        public string pic;
        public string title;
        public string stime;
        public string location;
        public string content;
    }

    void SetInfo()
    {
        JsonData[] JD = JsonReader.Deserialize<JsonData[]>(strJson);

        foreach(JsonData d in JD)
        {

            _webimage.Replace(d.pic);          
            _LabTitle.text = d.title;
            // Each label gets a fixed caption prefix; a null field concatenates as an empty
            // string, so only the caption remains.
            _LabTime.text = "時間:" + d.stime;
            _LabLocation.text = "地點:" + d.location;
            _LabContent.text = "活動資訊:\n" + d.content;
         
        }
    }


}
