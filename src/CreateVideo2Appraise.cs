/*
 * Builds the review list for a video. Create clears old entries, activates the local template grid
 * and posts type1 4, type2 and vid to video.php. SetInfo creates one AppraiseGrid entry per review
 * under fixed scene paths. It anchors each entry's two scroll panels to the template's panels,
 * fills the text and picture strip, and then hides the template. Update repositions the Grid one
 * frame later through bol_Over. Both Load outcomes clear _VideoMain.bol_loading.
 */
using UnityEngine;
using System.Collections;

using JsonFx.Json;
using System.Collections.Generic;

public class CreateVideo2Appraise : MonoBehaviour {

    public GameObject _ObjAppraise;
    public GameObject _ObjAppraiseLocalGrid;
    public UIPanel _panelScrollViewPic;
    public UIPanel _panelScrollViewContent;
    public VideoMain _VideoMain;

    GameObject _Grid;
    UIGrid _GridPic;

    string strAPIConnect;
    string strJson;
    /// <summary>
    /// SetInfo sets this flag and the next Update consumes it, so the Grid is repositioned once the
    /// new entries are in the hierarchy.
    /// </summary>
    bool bol_Over = false;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update ()
    {

        if (bol_Over)
        {
            bol_Over = false;
            _Grid.GetComponent<UIGrid>().repositionNow = true;
        }
    }

    public void Init()
    {
        delectitem();

        // Must be active before SetInfo runs, because GameObject.Find only returns active objects
        // and SetInfo looks up the template's panels by path.
        _ObjAppraiseLocalGrid.SetActive(true);
    }


    public void Create(string type2, string vid)
    {

        Init();


        strAPIConnect = PlayerPrefs.GetString("APIConnect");

        WWWForm f = new WWWForm();

        f.AddField("type1", "4");
        f.AddField("type2", type2);
        f.AddField("vid", vid);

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
        public string vtid;
        public string reviewer;
        public string notice;
        /// <summary>
        /// Starts as an empty list, so a review whose reply leaves this field unset adds no
        /// pictures.
        /// </summary>
        public List<JsonData2> pictalk = new List<JsonData2>();
    }

    public class JsonData2
    {
        public string pic;
    }

    void SetInfo()
    {
        // i counts reviews from 1, so it is still 1 after an empty array, which is the test below.
        // j numbers pictures across all reviews, so names never repeat between strips; for
        // example, reviews with 2 and 3 pictures get names 1–2 and 3–5.
        int i = 1;
        int j = 1;
      
        _Grid = GameObject.Find("Camera/Video2/Movie/Appraise/Grid");

        WebImage _webimage;
       
        
        GameObject _ObjAppraisepic = GameObject.Find("Camera/Video2/Movie/Appraise/AppraiseGridLocal/Scroll View(pic)");
        GameObject _ObjAppraiseContent = GameObject.Find("Camera/Video2/Movie/Appraise/AppraiseGridLocal/Scroll View(Content)");
     

        // Returns the list to its top so the new entries start in view.
        _ObjAppraise.transform.localPosition = new Vector3(0f,0f,0f);
        _ObjAppraise.GetComponent<UIPanel>().clipOffset = new Vector2(0,0);

        UIPanel _panelpic;
        UIPanel _panelContent;
        UILabel _LabContent;

        JsonData[] JD = JsonReader.Deserialize<JsonData[]>(strJson);

        foreach (JsonData d in JD)
        {
            GameObject obj = Instantiate(Resources.Load("AppraiseGrid")) as GameObject;
            obj.name = d.vtid;
            obj.transform.parent = _Grid.transform;
                                 
            _LabContent = GameObject.Find("Camera/Video2/Movie/Appraise/Grid/" + obj.name + "/Scroll View(Content)/Label").GetComponent<UILabel>();
            _panelpic = GameObject.Find("Camera/Video2/Movie/Appraise/Grid/" + obj.name + "/Scroll View(pic)").GetComponent<UIPanel>();
            _panelContent = GameObject.Find("Camera/Video2/Movie/Appraise/Grid/" + obj.name + "/Scroll View(Content)").GetComponent<UIPanel>();
                       
            // Anchoring to the template panels gives every entry the template's panel bounds. This
            // works only while the template is still active, before it is hidden below.
            _panelpic.SetAnchor(_ObjAppraisepic);
            _panelContent.SetAnchor(_ObjAppraiseContent);
            
            _LabContent.text = d.reviewer + "\n\n" + d.notice;

            _GridPic = GameObject.Find("Camera/Video2/Movie/Appraise/Grid/" + obj.name + "/Scroll View(pic)/Grid").GetComponent<UIGrid>();
            foreach (JsonData2 d2 in d.pictalk)
            {
                GameObject objpic = Instantiate(Resources.Load("VideoTriviaPic")) as GameObject;
                // The picture is named by j so the path lookup on the next lines finds this exact
                // instance.
                objpic.name = j + string.Empty;
                objpic.transform.parent = _GridPic.transform;

                _webimage = GameObject.Find("Camera/Video2/Movie/Appraise/Grid/" + obj.name + "/Scroll View(pic)/Grid/" + objpic.name).GetComponent<WebImage>();
                   
                _webimage.Replace(d2.pic);
                
                j += 1;
            }
            _GridPic.repositionNow = true;               
            _GridPic.transform.localPosition = new Vector3(0, _panelScrollViewPic.baseClipRegion.y, 0);
            obj.transform.localScale = new Vector3(1, 1, 1);
            i += 1;
        }

        // No reviews arrived: VideoMain is flagged and shown a message instead of an empty list.
        if (i == 1)
        {
            _VideoMain.AppraiseisNull = true;
            _VideoMain.BtnMessage("该影评正在火速空运过来....");
          
        }

        _ObjAppraiseLocalGrid.SetActive(false);

        bol_Over = true;

        _VideoMain.bol_loading = false;
    }

    public void delectitem()
    {
        foreach (Transform _Item in gameObject.transform)
        {
             Destroy(_Item.gameObject);
        }
    }
       


}
