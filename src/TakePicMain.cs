/*
 * Runs a photo screen: at start it sizes the background to the UI root's manual height, picks back
 * and front camera indexes, plays the live webcam feed on a mesh, and shows an overlay texture
 * picked by the saved "CameraNum" key. A pose bar slides between two heights with a HOTween tween.
 * Shooting stops the feed and, once the frame has rendered, copies the screen area between the
 * title and footer bars into a texture, keeps its PNG bytes and shows the submit buttons. Saving
 * writes those bytes to persistent storage, and on Android also passes the file to the gallery,
 * then goes back to live capture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using System.IO;

public class TakePicMain : MonoBehaviour {
    public WebCamTexture WebCam;
    public MeshRenderer _renderer;
    public GameObject[] BigSprites;
    public UITexture BigTexture;
    public Transform PoseBartr;
    public GameObject TitleBar;
    public GameObject FooterBar;
    public GameObject SubmitBtns;
    public UITexture texture;
    public UISprite BG;
    public List<Texture> TexturesList = new List<Texture>();
    UIRoot Uiroot;
    WebCamDevice[] devices;
    int BackCam;
    int FrontCam;
    bool isFront = false;
    bool isUp = true;
    byte[] screenshot;
    string objName;
    void Start() {
        Uiroot = GameObject.Find("UI Root").GetComponent<UIRoot>();
        ResetBGHeight();
        LoadCam();
        LoadShowTexture();
    }
    void CallUmeng(string ID, string key) {
        Umeng.Analytics.Event(ID, key);
    }
    void Update() {
    }
    void ResetBGHeight() {
        BG.height = Uiroot.manualHeight;
        PoseAnchorReset();
    }
    public void BackBtn() {
        CloseCam();
        Application.LoadLevel("PhotoAddIcon");
    }
    public void ItemClick() {
        if (UIButton.current != null) {
            // The button's name must be an integer or int.Parse throws; 0 shows nothing, and any
            // other value indexes BigSprites.
            int num = int.Parse(UIButton.current.name);
            if (num != 0)
                BigSprites[num].SetActive(true);
        }
    }
    //---------------------------------Camera Operaion--------------------------
    void LoadCam() {
        devices = WebCamTexture.devices;
        WebCam = new WebCamTexture(string.Empty, 400, 400, 60);
        // The loop starts at 1, so device 0 is never checked and both indexes stay 0 unless a
        // later device sets them; the last matching device wins, e.g. [x, back, front] gives
        // BackCam=1 and FrontCam=2.
        for (int i = 1; i <= devices.Length - 1; i++) {
            if (!devices[i].isFrontFacing) {
                BackCam = i;
            }
            else if (devices[i].isFrontFacing) {
                FrontCam = i;
            }
        }

        OpenCam();
    }
    public void OpenCam() {
        WebCam.deviceName = devices[BackCam].name;
        _renderer.gameObject.SetActive(true);
        _renderer.material.mainTexture = WebCam;
        _renderer.transform.localScale = new Vector3(540, 360, 1);
        WebCam.Play();

    }
    void OpenFrontCam() {
        WebCam.deviceName = devices[FrontCam].name;
        _renderer.material.mainTexture = WebCam;
        // Starts from the scale OpenCam set, e.g. (540,360): Android ends at (-540,360), iPhone
        // and other platforms at (540,-360); OpenCam resets the scale, so flips do not stack
        // across switches.
        float x = _renderer.transform.localScale.x, y = _renderer.transform.localScale.y;
        _renderer.transform.localScale = new Vector3(x, -y, 1);
        if (Application.platform == RuntimePlatform.Android) {
            _renderer.transform.localScale = new Vector3(-x, y, 1);
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _renderer.transform.localScale = new Vector3(x, -y, 1);
        }
        WebCam.Play();
    }
    public void CloseCam() {
        WebCam.Stop();
        _renderer.gameObject.SetActive(false);
    }
    public void TransCam() {
        WebCam.Stop();
        if (isFront)
            OpenCam();
        else
            OpenFrontCam();
        // Toggled after the switch, so isFront names the camera now playing.
        isFront = !isFront;
    }
    //--------------------------Pose-----------------------------
    public void PoseBtn() {
        PoseMove();
    }
    void PoseAnchorReset() {
        PoseBartr.GetComponent<UI2DSprite>().ResetAnchors();
    }
    void OnDoneMove() {
        if (isUp)
            PoseAnchorReset();
    }
    void PoseMove() {
        // isUp true moves the bar to -350 and clears isUp; isUp false moves it to -190 and sets
        // isUp.
        float y = -350;
        if (!isUp)
            y = -190;
        isUp = !isUp;
        Vector3 toPos = new Vector3(0, y, 0);
        TweenParms parms = new TweenParms().Prop("localPosition", toPos)
            .Ease(EaseType.Linear).Id("poseMove");
        parms.OnComplete(OnDoneMove);
        // Killing the tween with the same id keeps rapid taps from running two moves at once.
        HOTween.Kill("poseMove");
        HOTween.To(PoseBartr, 0.2f, parms);
        HOTween.Play();
    }
    //-------------------------------Shoot------------------------------------
    public void ShootBtn() {
        // Snaps the bar to its lower spot and matches isUp to it, so the next PoseBtn raises it.
        PoseBartr.localPosition = new Vector3(0, -350, 0);
        isUp = false;

        GetComponent<AudioSource>().Play();
        WebCam.Stop();
        StartCoroutine(ScreenShot());

        CallUmeng("Act_TakePic", objName);
    }
    IEnumerator ScreenShot() {
        // ReadPixels needs the finished frame, so the capture waits for end of frame.
        yield return new WaitForEndOfFrame();
        float hei=Uiroot.manualHeight;
        // Converts the 40 and 65 unit bars to pixels, e.g. manualHeight 640 and screen height 1280
        // give 80 and 130, so height = 1280 - 210 - 1 = 1069 and the read starts at y = 131, above
        // the footer.
        float titleHei = 40.0f / hei * Screen.height;
        float footerHei = 65.0f / hei * Screen.height;
        int width = Screen.width;
        int height = Screen.height - (int)(titleHei + footerHei) - 1;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, (int)footerHei + 1, width, height), 0, 0, false);
        tex.Apply();
        yield return 0;
        // Kept for saveScreenshotToSDCard, which writes these bytes.
        screenshot = tex.EncodeToPNG();
        texture.mainTexture = tex;
        texture.transform.localScale = Vector2.one; 
        FooterBar.SetActive(false);
        _renderer.gameObject.SetActive(false);
        ItemClick();
        SubmitBtns.SetActive(true);
    }
    //-----------------------------Save-------------------------
    private string saveScreenshotToSDCard() {
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
        byte[] dataToSave = screenTexture.EncodeToPNG();
        Object.Destroy(screenTexture);
        // The name has one-second resolution, so two saves within the same second write to the
        // same file.
        string path = Path.Combine(Application.persistentDataPath, PicName() + ".png");
        File.WriteAllBytes(path, screenshot);
        return path;
    }
    public void ReShoot() {
        SubmitBtns.SetActive(false);
        TitleBar.SetActive(true);
        FooterBar.SetActive(true);
        // Frees the shot texture, then goes back to the back camera, so isFront is reset to match.
        Object.Destroy(texture.mainTexture);
        texture.mainTexture = null;
        OpenCam();
        isFront = false;
    }
    public string PicName() {
        return string.Format("Pic_{0}", System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));
    }
    public void SavePic() {
        string fullName = saveScreenshotToSDCard();
        if (Application.platform == RuntimePlatform.Android) {
            // PicName is called again here, so near a second boundary the gallery title can differ
            // from the file name.
            EtceteraAndroid.saveImageToGallery(fullName, PicName());
        }
        ReShoot();
    }
    //------------------Show Texture---------------------
    void LoadShowTexture() {
        // The same key is sent as the Umeng event value when shooting; if no texture has that
        // name, Find returns null and BigTexture is left empty.
        objName = PlayerPrefs.GetString("CameraNum");
        Texture tex = TexturesList.Find(x => x.name == objName);
        BigTexture.mainTexture = tex;

    }
}
