/*
 * Fills the video detail view. Both Create overloads set category-specific captions through Init,
 * remember the vid in Strvid, and post type1 2 with type2, vid and the stored mid to video.php.
 * The label overload also shows the passed label's text until the reply arrives. SetInfo loads the
 * poster, intro, title and video address, sets the favourite button sprites, and builds the
 * credits text in _Lab1. Load clears _VideoMain.bol_loading on error, and SetInfo clears it on
 * success.
 */
using UnityEngine;
using System.Collections;

using JsonFx.Json;
using System;
using System.Collections.Generic;

public class CreateVideo2Info : MonoBehaviour {

    public UILabel _Lab1;
    public UILabel _Lab2;
    public UILabel _LabTitle;
    public WebImage _WebImage;
    public UITexture _PicTexture;
    public UIButton _uibutton;

    public VideoMain _VideoMain;
    public UIButton _uibtnLove;
    
    /// <summary>
    /// Set from each reply's video field and kept until the next reply replaces it.
    /// </summary>
    public string strUrl;
    public string Strvid;

    string strAPIConnect;
    string strJson;

    /// <summary>
    /// Caption prefixes chosen by Init. strchannel is not set for category 1, so it keeps whatever
    /// an earlier call left, or null at first.
    /// </summary>
    string strchannel;
    string strdirector;
    string strmainactor;

    

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Init(string type)
    {
        _LabTitle.text = string.Empty;


        _PicTexture.mainTexture = null;

        
        // Category 4 uses the same caption for both the director and main-actor lines. Any value
        // other than 1 to 4 keeps the previous call's captions.
        switch (type)
        {
            case "1":
                strdirector = "导演:";
                strmainactor = "主演:";
                break;
            case "2":
                strchannel = "首播频道:";
                strdirector = "导演:";
                strmainactor = "主演:";
                break;
            case "3":
                strchannel = "首播频道:";
                strdirector = "导演:";
                strmainactor = "主演:";
                break;
            case "4":
                strchannel = "首播频道:";
                strdirector = "制作人:";
                strmainactor = "制作人:";
                break;
        }

        
    }

    public void Create(string type2, string vid,UILabel _uilabel)
    {
        Init(type2);
        // This text is only a placeholder: SetInfo replaces _Lab1 entirely when the reply arrives.
        _Lab1.text = _uilabel.text;
        strAPIConnect = PlayerPrefs.GetString("APIConnect");

        WWWForm f = new WWWForm();
        f.AddField("type1", "2");
        f.AddField("type2", type2);
        f.AddField("vid", vid);
        f.AddField("mid",PlayerPrefs.GetString("mid"));

        Strvid = vid;
        
        WWW w = new WWW(strAPIConnect + "video.php", f);
        StartCoroutine(Load(w));
    }

    public void Create(string type2, string vid)
    {
        Init(type2);
        strAPIConnect = PlayerPrefs.GetString("APIConnect");

        WWWForm f = new WWWForm();
        f.AddField("type1", "2");
        f.AddField("type2", type2);
        f.AddField("vid", vid);
        f.AddField("mid", PlayerPrefs.GetString("mid"));

        Strvid = vid;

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
        public string title;
        public string playbill;
        public string video;
        public string info;
        public string favorite;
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
        JsonData[] JD = JsonReader.Deserialize<JsonData[]>(strJson);

        foreach (JsonData d in JD)
        {
         

            _WebImage.Replace(d.playbill);
            _Lab2.text = "介绍：\n" + d.info;
            _LabTitle.text = d.title;
            strUrl = d.video;
            // The play handler is attached every time a reply is applied, not once at setup.
            EventDelegate.Add(_uibutton.onClick, _VideoMain.BtnVideoPlay);

            // The states "0" and "1" swap the normal and pressed sprites, so pressing shows the
            // other state. Any other value leaves the sprites unchanged.
            switch (d.favorite)
            {
                case "0":
                    _uibtnLove.normalSprite = "btn_tvfav";
                    _uibtnLove.pressedSprite = "btn_tvfavP";
                    _uibtnLove.disabledSprite = "btn_tvfav";
                    break;
                case "1":
                    _uibtnLove.normalSprite = "btn_tvfavP";
                    _uibtnLove.pressedSprite = "btn_tvfav";
                    _uibtnLove.disabledSprite = "btn_tvfavP";
                    break;
            }


            // A playtime that does not parse leaves the title alone on this line.
            try
            {
                // Parses with the current culture; the date is then printed in yyyy-MM-dd form,
                // with no time part.
                DateTime date = Convert.ToDateTime(d.playtime);
                _Lab1.text = d.title + "\n首播时间:" + date.ToString("yyyy-MM-dd") + "\n";
            }
            catch (Exception)
            {
                _Lab1.text = d.title + "\n";
            }


            // Optional fields that are missing (null) or empty add no line.
            if (!string.IsNullOrEmpty(d.channel))  _Lab1.text += strchannel + "\n" + d.channel + "\n";
            // Type, director and main actor are always added, even when empty, so these lines
            // appear with their captions alone.
            _Lab1.text += "类型:" + d.types + "\n" + strdirector + d.director + "\n";
            if (!string.IsNullOrEmpty(d.writer))  _Lab1.text += "编剧:" + d.writer + "\n"; 
            if (!string.IsNullOrEmpty(d.host)) _Lab1.text += "主持人:" + d.host + "\n"; 
            _Lab1.text += strmainactor + d.mainactor + "\n";      
            if (!string.IsNullOrEmpty(d.publish))  _Lab1.text += "出品公司:" + d.publish + "\n"; 
            if (!string.IsNullOrEmpty(d.producer))  _Lab1.text += "制作公司:" + d.producer + "\n"; 
            // The sponsor line, being last, has no trailing newline.
            if (!string.IsNullOrEmpty(d.sponsor)) _Lab1.text += "冠名:" + d.sponsor;
        }

        // Cleared once after the loop, so an empty array also ends the loading state.
        _VideoMain.bol_loading = false;
    }
}
