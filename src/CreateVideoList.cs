/*
 * Builds the video list for one category. Start asks _VideoMain.BtnGoVideo to begin. Create has
 * Init map the category name to a type2 code and captions and clear old rows, then posts type1 1,
 * type2 and mid to video.php. SetInfo makes one VideoList row per video, named by vid, and fills
 * its poster, credits text and favourite sprites. It wires both buttons to _VideoMain and sorts
 * the rows through the Grid's UIWrapContent. A coroutine then resets the scroll view after a short
 * wait.
 */
using UnityEngine;
using System.Collections;

using JsonFx.Json;
using System;

public class CreateVideoList : MonoBehaviour {

    public VideoMain _VideoMain;

    GameObject _Grid;

    string strAPIConnect;
    string strJson;

    /// <summary>
    /// Set only by a recognised category name; an unknown name keeps the previous type2 and
    /// captions, which Create then sends.
    /// </summary>
    string type2;

    string strchannel;
    string strdirector;
    string strmainactor;

    public UIScrollView ScrollView;
    // Use this for initialization


    void Start()
    {
        _VideoMain.BtnGoVideo();
    }

	void Update () {
	
	}

   

    void Init(string type)
    {
        switch (type)
        {
            case "Movie":
                type2 = "1";
                strdirector = "导演:";
                strmainactor = "主演:";
                break;
            case "Tv":
                type2 = "2";
                strchannel = "首播频道:";
                strdirector = "导演:";
                strmainactor = "主演:";
                break;
            case "Smovie":
                type2 = "3";
                // Category 3 is the only one with a different channel caption.
                strchannel = "首播平台:";
                strdirector = "导演:";
                strmainactor = "主演:";
                break;
            case "Ctv":
                type2 = "4";
                strchannel = "首播频道:";
                strdirector = "制作人:";
                strmainactor = "制作人:";
                break;
        }

       // Old rows are cleared on every Create, before the request is sent.
       delectitem();
    }

    public void Create(string type)
    {
        Init(type);

        strAPIConnect = PlayerPrefs.GetString("APIConnect");

        WWWForm f = new WWWForm();
        f.AddField("type1", "1");
        f.AddField("type2",type2);
        f.AddField("mid", PlayerPrefs.GetString("mid"));


        WWW w = new WWW(strAPIConnect + "video.php", f);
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
            _VideoMain.bol_loading = false;
        }
    }

    public class JsonData
    {
        public string favorite;
        public string vid;
        public string playbill;
        public string title;
        public string playtime;
        public string channel;
        public string types;
        public string director;
        public string writer;
        public string host;
        public string mainactor;
        public string publish;
        public string producer;
        public string sponsor;
    }

    void SetInfo()
    {

        WebImage _webimage;
        UILabel _LabTitle;
        UIButton _videoListBtn;
        UIButton _loveBtn;
        // Counts rows from 0 so that the first four rows (i = 0 to 3) stay active and each later
        // row starts inactive.
        int i = 0;

        _Grid = GameObject.Find("Video/Scroll View/Grid");


        JsonData[] JD = JsonReader.Deserialize<JsonData[]>(strJson);

        foreach (JsonData d in JD)
        {

            GameObject VideoListObj = Instantiate(Resources.Load("VideoList")) as GameObject;
            // Naming the row by vid lets the path lookups below reach its children.
            VideoListObj.name = d.vid;
            VideoListObj.transform.parent = _Grid.transform;

            _webimage = GameObject.Find("Video/Scroll View/Grid/" + VideoListObj.name + "/Bg").GetComponent<WebImage>();
            _LabTitle = GameObject.Find("Video/Scroll View/Grid/" + VideoListObj.name + "/Info").GetComponent<UILabel>();
            _videoListBtn = GameObject.Find("Video/Scroll View/Grid/" + VideoListObj.name).GetComponent<UIButton>();
            _loveBtn = GameObject.Find("Video/Scroll View/Grid/" + VideoListObj.name + "/love").GetComponent<UIButton>();

            _webimage.Replace(d.playbill);

            // A playtime that does not parse leaves only the title on the first line.
            try
            {
                DateTime date = Convert.ToDateTime(d.playtime);
                _LabTitle.text = d.title + "\n首播时间:" + date.ToString("yyyy-MM-dd") + "\n";
            }
            catch (Exception)
            {
                _LabTitle.text = d.title + "\n";
            }

            // The states "0" and "1" swap the normal and pressed sprites. Any other value leaves
            // the prefab's sprites.
            switch (d.favorite)
            {
                case "0":
                    _loveBtn.normalSprite = "btn_tvfav";
                    _loveBtn.pressedSprite = "btn_tvfavP";
                    _loveBtn.disabledSprite = "btn_tvfav";
                    break;
                case "1":
                    _loveBtn.normalSprite = "btn_tvfavP";
                    _loveBtn.pressedSprite = "btn_tvfav";
                    _loveBtn.disabledSprite = "btn_tvfavP";
                    break;
            }

            // Optional fields that are null or empty add no line, while type, director and main
            // actor always do.
            if (!string.IsNullOrEmpty(d.channel)) _LabTitle.text += strchannel + "\n" + d.channel + "\n";
            _LabTitle.text += "类型:" + d.types + "\n" + strdirector + d.director + "\n";
            if (!string.IsNullOrEmpty(d.writer)) _LabTitle.text += "编剧:" + d.writer + "\n";
            if (!string.IsNullOrEmpty(d.host)) _LabTitle.text += "主持人:" + d.host + "\n";
            _LabTitle.text += strmainactor + d.mainactor + "\n";
            if (!string.IsNullOrEmpty(d.publish)) _LabTitle.text += "出品公司:" + d.publish + "\n";
            if (!string.IsNullOrEmpty(d.producer)) _LabTitle.text += "制作公司:" + d.producer + "\n";
            if (!string.IsNullOrEmpty(d.sponsor)) _LabTitle.text += "冠名:" + d.sponsor;
     
            EventDelegate.Add(_videoListBtn.onClick, _VideoMain.BtnGoVideo2);
            EventDelegate.Add(_loveBtn.onClick, _VideoMain.BtnLove);

            VideoListObj.transform.localScale = new Vector3(1,1,1);
            // Deactivation comes after this row's Find calls, which would not find an inactive
            // object.
            if (i > 3) VideoListObj.SetActive(false);
            i += 1;
        }

        // Runs after every row exists, so the wrap content orders the whole set.
        _Grid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();
        _VideoMain.bol_loading = false;
        // Waits 0.2 seconds of scaled game time before the reset, so it runs after the sort and
        // the frames that follow it.
        StartCoroutine(ResetContentPos());    
    }

    IEnumerator ResetContentPos()
    {
        yield return new WaitForSeconds(0.2f);
        ScrollView.ResetPosition();
    }

    /// <summary>
    /// Queues every row for destruction, then asks Unity to unload unused assets and forces a
    /// garbage collection. All of this runs in the same frame as the queued destroys.
    /// </summary>
    public void delectitem()
    {
        foreach (Transform _Item in gameObject.transform)
        {
             Destroy(_Item.gameObject);
        }
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
