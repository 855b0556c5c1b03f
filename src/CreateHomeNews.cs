/*
 * Runs an auto-advancing news carousel on the home screen. Create posts a request to news.php at
 * the API root stored in PlayerPrefs, and Load waits for the reply. SetInfo then builds one
 * HomeNews prefab per JSON element under the Grid. A repeating ChangeNews timer centres the next
 * child every three seconds. OnNewsCenter runs whenever centring finishes, keeps _index and the
 * page dots in step with the centred child, and restarts the timer. _mainControl.bol_Loading is
 * cleared by Load on error and by SetInfo on success.
 */
using UnityEngine;
using System.Collections;

using JsonFx.Json;

public class CreateHomeNews : MonoBehaviour {

    public MainControl _mainControl;
    public UIPanel _objHomeNews;
    public UICenterOnChild _UICenterOnChild;
    public UILabel _LabTitle;

    GameObject _Grid;
    string strAPIConnect;
    string strJson;
    string strTitle;

    public UI2DSprite[] PagePoints;
    public Sprite whitePoint;
    public Sprite redPoint;
    public UIScrollView sc;

    /// <summary>
    /// Slot of the centred child. ChangeNews increments it before centring, so it must name the
    /// child on screen; OnNewsCenter resets it from the child's name after every centring.
    /// </summary>
    int _index = 1;

    // Use this for initialization
    void Start ()
    {
        // Subscribing here makes every finished centring, whether from a drag or from ChangeNews,
        // run OnNewsCenter.
        _UICenterOnChild.onFinished += OnNewsCenter; 
        // The first auto-advance fires three seconds after Start and then every three seconds,
        // whether or not SetInfo has filled the Grid yet.
        InvokeRepeating("ChangeNews", 3f, 3f);
    }
	
	// Update is called once per frame
	void Update ()
    {
    }

    void OnNewsCenter()
    {
       // The centred child's name is the vmetid that SetInfo gave it, so these cases match against
       // server ids.
       string s = _UICenterOnChild.centeredObject.name; 
       // Each case maps one name to a slot from 0 to 5 and lights only that slot's dot. An
       // unlisted name leaves _index and the dots as they were, although the timer below still
       // restarts.
       switch (s)
        {
            case "0000000001":
                _index = 0;
                PagePoints[0].sprite2D = redPoint;
                PagePoints[1].sprite2D = whitePoint;
                PagePoints[2].sprite2D = whitePoint;
                PagePoints[3].sprite2D = whitePoint;
                PagePoints[4].sprite2D = whitePoint;
                PagePoints[5].sprite2D = whitePoint;
                break;
            case "2000000011":
                _index = 1;
                PagePoints[0].sprite2D = whitePoint;
                PagePoints[1].sprite2D = redPoint;
                PagePoints[2].sprite2D = whitePoint;
                PagePoints[3].sprite2D = whitePoint;
                PagePoints[4].sprite2D = whitePoint;
                PagePoints[5].sprite2D = whitePoint;
                break;
            case "2000000012":
                _index = 2;
                PagePoints[0].sprite2D = whitePoint;
                PagePoints[1].sprite2D = whitePoint;
                PagePoints[2].sprite2D = redPoint;
                PagePoints[3].sprite2D = whitePoint;
                PagePoints[4].sprite2D = whitePoint;
                PagePoints[5].sprite2D = whitePoint;
                break;
            case "2000000013":
                _index = 3;
                PagePoints[0].sprite2D = whitePoint;
                PagePoints[1].sprite2D = whitePoint;
                PagePoints[2].sprite2D = whitePoint;
                PagePoints[3].sprite2D = redPoint;
                PagePoints[4].sprite2D = whitePoint;
                PagePoints[5].sprite2D = whitePoint;
                break;
            case "2000000014":
                _index = 4;
                PagePoints[0].sprite2D = whitePoint;
                PagePoints[1].sprite2D = whitePoint;
                PagePoints[2].sprite2D = whitePoint;
                PagePoints[3].sprite2D = whitePoint;
                PagePoints[4].sprite2D = redPoint;
                PagePoints[5].sprite2D = whitePoint;
                break;
            case "2000000017":
                _index = 5;
                PagePoints[0].sprite2D = whitePoint;
                PagePoints[1].sprite2D = whitePoint;
                PagePoints[2].sprite2D = whitePoint;
                PagePoints[3].sprite2D = whitePoint;
                PagePoints[4].sprite2D = whitePoint;
                PagePoints[5].sprite2D = redPoint;
                break;
        }

       // Cancelling and then re-invoking resets the countdown, so after a manual drag the view
       // stays put for a full three seconds before the next advance.
       CancelInvoke("ChangeNews");
       InvokeRepeating("ChangeNews", 3f, 3f);
    }






    public void ChangeNews()
    {
        _Grid = GameObject.Find("NowNews/Scroll View/Grid");
        _index++;
        // Wraps around so the carousel cycles through six children; for example, _index goes 4, 5,
        // 0, 1.
        if(_index > 5)
        {
            _index = 0;
         }
        
        // When this centring finishes, onFinished runs OnNewsCenter, which sets _index again from
        // the child's name.
        _UICenterOnChild.CenterOn(_Grid.transform.GetChild(_index));
    }







    /// <summary>
    /// Only starts the request with form field type set to 3. The items appear later, when the Load
    /// coroutine hands the reply to SetInfo.
    /// </summary>
    public void Create()
    {

        strAPIConnect = PlayerPrefs.GetString("APIConnect");

        WWWForm f = new WWWForm();
        f.AddField("type", "3");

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
            _mainControl.bol_Loading = false;
        }
    }

    /// <summary>
    /// One element of the reply's JSON array. Field names must match the server keys for JsonReader
    /// to fill them.
    /// </summary>
    public class JsonData
    {
        public string vmetid;
        public string vmecover1;
        public string vmetname;
    }

    void SetInfo()
    {
        WebImage _webimage;
        UIButton _Btn;
        // This local hides the _LabTitle field, so SetInfo writes only to each item's own Title
        // label.
        UILabel _LabTitle;
        int i = 0;

        _Grid = GameObject.Find("NowNews/Scroll View/Grid");
        JsonData[] JD = JsonReader.Deserialize<JsonData[]>(strJson);

        foreach (JsonData d in JD)
        {
            GameObject obj = Instantiate(Resources.Load("HomeNews")) as GameObject;
            // Naming the item by vmetid lets the Find calls below reach it. OnNewsCenter also
            // reads this name to choose the page dot.
            obj.name = d.vmetid;
            obj.transform.parent = _Grid.transform;

            _webimage = GameObject.Find(obj.name).GetComponent<WebImage>();
            _Btn = GameObject.Find(obj.name).GetComponent<UIButton>();
            _LabTitle = GameObject.Find(obj.name + "/Title").GetComponent<UILabel>();

            _webimage.Replace(d.vmecover1);
            _LabTitle.text = d.vmetname;
            gameObject.transform.localPosition = new Vector3(0, _objHomeNews.baseClipRegion.y, 0);
            obj.transform.localScale = new Vector3(1, 1, 1);
            EventDelegate.Add(_Btn.onClick,_mainControl.BtnGoNews);
            // Only the first item triggers a Recenter, because by then the Grid has a child to
            // centre on.
            if (i == 0)
            {
                i = 1;
                _UICenterOnChild.Recenter();
            }
        }
        // Lays out all the new children on the grid's next update.
        _Grid.GetComponent<UIGrid>().repositionNow = true;
        _mainControl.bol_Loading = false;
    }


    /// <summary>
    /// Destroys every child of this component's own object. Destroy is deferred, so the children
    /// are gone only after the current frame.
    /// </summary>
    public void delectitem()
    {
        foreach (Transform _Item in gameObject.transform)
        {
            Destroy(_Item.gameObject);
        }
    }
}
