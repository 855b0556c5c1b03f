/*
 * Shows the stills for a video. Create clears the thumbnails, captions and old pictures, then
 * posts type1 3, type2 and vid to video.php. SetInfo creates one VideoTriviaPic per still under
 * the Trivia grid, named 1, 2, 3 in order. It fills up to five thumbnail slots and stores each
 * caption at the index matching the name. Every frame, Update shows the caption of whichever
 * picture is centred. Both Load outcomes clear _VideoMain.bol_loading.
 */
using UnityEngine;
using System.Collections;

using JsonFx.Json;
using System;

public class CreateVideo2Trivia : MonoBehaviour {

    public UIPanel _panelScrollViewPic;
    public UIPanel _panelScrollViewSmallPic;
    public UICenterOnChild _UICenterOnChild;
    public UILabel _LabContent;
    public Transform _transform;
    public UIGrid _GridSmallPic;
    public UITexture _LittlePic1;
    public UITexture _LittlePic2;
    public UITexture _LittlePic3;
    public UITexture _LittlePic4;
    public UITexture _LittlePic5;
    public VideoMain _VideoMain;
    public UILabel ShareLabel;

    GameObject _Grid;

    string strAPIConnect;
    string strJson;

    /// <summary>
    /// Indexed by picture name, which starts at 1, so slot 0 is never filled.
    /// </summary>
    string[] strPicContent = new string[10];

    // Use this for initialization
    void Start ()
    {

    }
	
	// Update is called once per frame
	void Update () {

        // The centred picture's name is its position, which SetInfo also uses to store its caption.
        if (_UICenterOnChild.centeredObject)
        _LabContent.text = strPicContent[Int32.Parse(_UICenterOnChild.centeredObject.name)];
    }

    /// <summary>
    /// Empties every thumbnail and caption before a new request, so a failed load shows nothing
    /// stale.
    /// </summary>
    public void Init()
    {
        _LittlePic1.mainTexture = null;
        _LittlePic2.mainTexture = null;
        _LittlePic3.mainTexture = null;
        _LittlePic4.mainTexture = null;
        _LittlePic5.mainTexture = null;

        // SetInfo sizes it again to the stills that arrive.
        strPicContent = new string[10];
        _LabContent.text = string.Empty;
        
        delectitem();

    }

   
   
    public void Create(string type2,string vid)
    {
         Init();


        strAPIConnect = PlayerPrefs.GetString("APIConnect");

        WWWForm f = new WWWForm();
        f.AddField("type1", "3");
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
        public string picid;
        public string pic;
        public string pics;
        public string caption;
        public string share;
    }

    void SetInfo()
    {
        int i = 1;


        _Grid = GameObject.Find("Trivia/Scroll View(Pic)/Grid");

        WebImage _webimage;
        WebImage _webimageSmallPic;

        JsonData[] JD = JsonReader.Deserialize<JsonData[]>(strJson);
        // One extra slot because names start at 1; for example, 3 stills give length 4 with
        // indices 1–3 in use.
        strPicContent = new string[JD.Length + 1];

        foreach (JsonData d in JD)
        {
            GameObject obj = Instantiate(Resources.Load("VideoTriviaPic")) as GameObject;
            obj.name = i + string.Empty;
            obj.transform.parent = _Grid.transform;

            _webimage = GameObject.Find("Trivia/Scroll View(Pic)/Grid/" + obj.name).GetComponent<WebImage>();
            // Thumbnail slots are named 1 to 5 in the scene, so a sixth still gets no thumbnail.
            if (i <= 5)
            {
                _webimageSmallPic = GameObject.Find("Trivia/Scroll View(SmallPic)/Grid/" + i).GetComponent<WebImage>();
                _webimageSmallPic.Replace(d.pics);
            }

            _webimage.Replace(d.pic);
            strPicContent[i] = d.caption;
            // Overwritten for each still, so the last still's share text is the one kept.
            ShareLabel.text = d.share;
            _Grid.transform.localPosition = new Vector3(0, _panelScrollViewPic.baseClipRegion.y, 0);
            obj.transform.localScale = new Vector3(1, 1, 1);
            i += 1;
        }

        // i is still 1 only when the array was empty.
        if (i == 1)
        {
            _VideoMain.BtnMessage("该剧照正在火速空运过来...");
            _VideoMain.TriviaisNull = true;    
        }
     

        // Places the thumbnail grid at x -25, level with the thumbnail panel's clip centre.
        _GridSmallPic.transform.localPosition = new Vector3(-25, _panelScrollViewSmallPic.baseClipRegion.y, 0);
        _panelScrollViewPic.transform.localPosition = new Vector3(0, 0, 0);

        // Centring here gives Update a centred picture whose caption it can show.
        _UICenterOnChild.Recenter();
        _Grid.GetComponent<UIGrid>().repositionNow = true;
        _VideoMain.bol_loading = false ;
    }

    public void delectitem()
    {
        // Clears the children of the inspector-assigned _transform rather than this object's own
        // children.
        foreach (Transform _Item in _transform)
        {
             Destroy(_Item.gameObject);
        }
    }
}
