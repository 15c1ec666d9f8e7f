/*
 * Runs the avatar photo editor. Awake finds the Panel_Photo controls, wires the six buttons and
 * sets their localized texts. SetUIStatus switches between three modes: 0 for the initial state, 1
 * for editing a loaded image with rotate, crop and pinch zoom, and 2 for a cropped preview that
 * awaits confirmation. imageLoaded enters mode 1. Cropping runs SetData, which renders a temporary
 * camera into a 320×320 texture, keeps its PNG bytes in mBytes and enters mode 2. Confirming posts
 * those bytes to the web server; on a zero result, ResetPic reloads the head picture on each UI it
 * finds and closes this one.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;

public class OUIPhoto : MonoBehaviour
{
    TUI_Base mUI;

    GameObject mButton_Album;

    GameObject mButton_TakePhoto;

    GameObject mButton_CutPhoto;

    GameObject mButton_Sure;

    GameObject mButton_TurnLeft;

    GameObject mButton_TurnRight;

    GameObject mScanZoneObj;

    GameObject mPhotoZone;

    /// <summary>
    /// 提示文字
    /// </summary>
    UILabel mText;

    /// <summary>
    /// 截圖
    /// </summary>
    byte[] mBytes;

    UITexture mTexture;

    UISprite mScanZone;

    /// <summary>
    /// 計算兩指距離的參數
    /// </summary>
    float mNewTouchPoints;
    /// <summary>
    /// Holds the finger distance from the last processed frame. It starts at 0, so the first pinch
    /// frame always counts as spreading and enlarges the image.
    /// </summary>
    float mOldTouchPoints;

    /// <summary>
    /// 平移值
    /// </summary>
    float mScanZoneMoveX = 310;
    float mScanZoneMoveY = 70;

    /// <summary>
    /// 縮放參數
    /// </summary>
    float mMinScale = 0.5f;
    float mMaxScale = 1.5f;
    /// <summary>
    /// The current x scale divided by the default x scale; for example, 1.2 means 120% of the
    /// original size.
    /// </summary>
    float mCurScale = 1;
    Vector3 mTextureDefaultScale;
    Vector3 mTextureCurScale;
    /// <summary>
    /// Half the default scale, which matches mMinScale of 0.5; used to snap the texture back when
    /// it shrinks too far.
    /// </summary>
    Vector3 mTextureMinScale;

    void Awake()
    {
        mUI = GameInfo.UIMgr.GetUI(eUI.Photo);

        mTexture = mUI.FindChild("Panel_Photo/Photo").GetComponent<UITexture>();
        // The default scale is captured before any pinch, so every ratio is relative to the
        // texture's starting scale.
        mTextureDefaultScale = mTextureCurScale = mTexture.transform.localScale;
        mTextureMinScale = mTextureDefaultScale * 0.5f;

        mScanZone = mUI.FindChild("Panel_Photo/ScanZone").GetComponent<UISprite>();

        mScanZoneObj = mUI.FindChild("Panel_Photo/ScanZone").gameObject;

        mText = mUI.FindChild("Panel_Photo/Text").GetComponent<UILabel>();

        mButton_Album = mUI.FindChild("Panel_Photo/Button_Album").gameObject;

        mButton_TakePhoto = mUI.FindChild("Panel_Photo/Button_TakePhoto").gameObject;

        mButton_CutPhoto = mUI.FindChild("Panel_Photo/Button_CutPhoto").gameObject;

        mButton_Sure = mUI.FindChild("Panel_Photo/Button_Sure").gameObject;

        mButton_TurnLeft = mUI.FindChild("Panel_Photo/Button_TurnLeft").gameObject;

        mButton_TurnRight = mUI.FindChild("Panel_Photo/Button_TurnRight").gameObject;

        mPhotoZone = mUI.FindChild("Panel_Photo/PhotoZone").gameObject;

        mUI.OnUIClick("Panel_Photo/Button_Album", new OnUIClickEvent(Button_Album));

        mUI.OnUIClick("Panel_Photo/Button_TakePhoto", new OnUIClickEvent(Button_TakePhoto));

        mUI.OnUIClick("Panel_Photo/Button_CutPhoto", new OnUIClickEvent(Button_CutPhoto));

        mUI.OnUIClick("Panel_Photo/Button_Sure", new OnUIClickEvent(Button_Sure));

        mUI.OnUIClick("Panel_Photo/Button_TurnLeft", new OnUIClickEvent(Button_TurnLeft));

        mUI.OnUIClick("Panel_Photo/Button_TurnRight", new OnUIClickEvent(Button_TurnRight));

        // These texts are set once; SetUIStatus later overwrites mText for each mode.
        SetWords();
    }

    /// <summary>
    /// 設置文字(頭像文字)
    /// </summary>
    void SetWords()
    {
        mUI.FindChild("Panel_Photo/Title").GetComponent<UILabel>().text = Const_Common.GetDataString(45100);

        mUI.FindChild("Panel_Photo/Text").GetComponent<UILabel>().text = Const_Common.GetDataString(45101);

        mUI.FindChild("Panel_Photo/Button_Album/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45102);

        mUI.FindChild("Panel_Photo/Button_TakePhoto/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45103);

        mUI.FindChild("Panel_Photo/Button_CutPhoto/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45104);

        mUI.FindChild("Panel_Photo/Button_Sure/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45105);
    }

    // Use this for initialization
    void Start()
    {
        // The editor always opens in mode 0, with only the album button shown.
        SetUIStatus(0);
    }

    void OnDestroy()
    {

    }

    // Update is called once per frame
    void Update()
    {
        UpdateScale();
    }

    /// <summary>
    /// 更新縮放
    /// </summary>
    void UpdateScale()
    {
        // Pinch zoom is handled only on Android and iPhone; on other platforms the scale never
        // changes.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touchCount > 1)
            {
                // Runs on any frame in which either of the first two fingers moved.
                if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                {
                    Vector2 oldPos1 = Input.GetTouch(0).position;
                    Vector2 oldPos2 = Input.GetTouch(1).position;
                    mNewTouchPoints = Vector2.Distance(oldPos1, oldPos2);
                    // The ratio comes from the scale stored at the end of the previous pinch
                    // frame.
                    mCurScale = mTextureCurScale.x / mTextureDefaultScale.x;

                    // Fingers closing shrinks the image while the ratio is above 0.5.
                    if (mNewTouchPoints < mOldTouchPoints)
                    {
                        if (mCurScale > mMaxScale || mCurScale > mMinScale)
                        {
                            // Each frame removes default scale × deltaTime; at 60 fps (about
                            // 0.0167 s) that is roughly 1.7% of the default scale per frame.
                            mTexture.transform.localScale -= mTextureDefaultScale * Time.deltaTime;
                        }
                    }

                    if (mNewTouchPoints > mOldTouchPoints)
                    {
                        // Growth is allowed while the ratio is at most 1.5, so the last step can
                        // land slightly past 1.5.
                        if (mCurScale <= mMaxScale)
                        {
                            mTexture.transform.localScale += mTextureDefaultScale * Time.deltaTime;
                        }
                    }

                    // The ratio tested here is the one from before this frame's change, so the
                    // snap to the minimum takes effect one frame late.
                    if (mCurScale < mMinScale)
                    {
                        mTexture.transform.localScale = mTextureMinScale;
                    }

                    mTextureCurScale = mTexture.transform.localScale;
                    mCurScale = mTextureCurScale.x / mTextureDefaultScale.x;
                    // Stored only while a finger moves, so a pause in the gesture doesn't reset
                    // the comparison.
                    mOldTouchPoints = mNewTouchPoints;
                }
            }
        }
    }

    /// <summary>
    /// 打開相簿
    /// </summary>
    /// <param name="vObject"></param>
    void Button_Album(object vObject)
    {
        
    }

    /// <summary>
    /// 打開攝影機
    /// </summary>
    /// <param name="vObject"></param>
    void Button_TakePhoto(object vObject)
    {
        
    }

    /// <summary>
    /// 向左旋轉
    /// </summary>
    /// <param name="vObject"></param>
    void Button_TurnLeft(object vObject)
    {
        // Rotates 90 degrees about the z axis. Presses accumulate, and SetData resets the rotation
        // to identity after cropping.
        mTexture.transform.Rotate(Vector3.forward * 90);
    }

    /// <summary>
    /// 向右旋轉
    /// </summary>
    /// <param name="vObject"></param>
    void Button_TurnRight(object vObject)
    {
        mTexture.transform.Rotate(Vector3.back * 90);
    }

    /// <summary>
    /// 剪裁圖片鈕
    /// </summary>
    /// <param name="vObject"></param>
    void Button_CutPhoto(object vObject)
    {
        // Runs as a coroutine because capturing has to wait for the end of frames.
        StartCoroutine(SetData());
    }

    /// <summary>
    /// 確定圖片鈕
    /// </summary>
    /// <param name="vObject"></param>
    void Button_Sure(object vObject)
    {
        // Uploads the bytes from the most recent crop; the Sure button appears only in mode 2,
        // which SetData enters after it has set mBytes.
        StartCoroutine(UpLoadPic(mBytes));
    }

    /// <summary>
    /// 打開相簿後續處理
    /// </summary>
    /// <param name="imagePath"></param>
    public void imageLoaded(string imagePath)
    {
        // Enters editing mode 1 once an image has been loaded.
        SetUIStatus(1);

        int tOffsetX = 0;
        int tOffsetY = 0;

        int tWidth = mTexture.GetComponent<UIWidget>().height;
        int tHeight = mTexture.GetComponent<UIWidget>().width;
    }


    /// <summary>
    /// 抓取畫面
    /// </summary>
    /// <returns></returns>
    public IEnumerator SetData()
    {

        // Creates a temporary orthographic camera as a child of this object at its local origin.
        // The near and far planes at -10 and 10 take in objects on both sides of its z plane.
        GameObject NewCamera = new GameObject("NewCamera", new Type[] { typeof(Camera) });
        NewCamera.transform.SetParent(transform);
        NewCamera.GetComponent<Camera>().orthographic = true;
        NewCamera.GetComponent<Camera>().nearClipPlane = -10;
        NewCamera.GetComponent<Camera>().farClipPlane = 10;
        NewCamera.GetComponent<Camera>().depth = -1;
        NewCamera.GetComponent<Camera>().orthographicSize = 0.41f;
        NewCamera.transform.localScale = Vector3.one;
        NewCamera.transform.localPosition = Vector3.zero;

        int GetX = 320;
        int GetY = 320;

        // Waits for the frame to finish so the new camera is set up before it is rendered by hand.
        yield return new WaitForEndOfFrame();

        // A square texture: GetX is used for both sides, giving 320×320.
        Texture2D screenShot = new Texture2D(GetX, GetX, TextureFormat.RGB24, false);
        RenderTexture rt = new RenderTexture(screenShot.width, screenShot.height, 24);
        // Cameras are matched by name, so any other camera named "NewCamera" would also render
        // into rt.
        foreach (Camera _camera in Camera.allCameras)
        {
            if (_camera.name == "NewCamera")
            {
                // store active render texture
                RenderTexture currentTargetTexture = _camera.targetTexture;
                // assign rt
                _camera.targetTexture = rt;
                // force render
                _camera.Render();
                // restore active render texture
                _camera.targetTexture = currentTargetTexture;
            }
        }
        // ReadPixels reads from RenderTexture.active, so rt has to become active before the
        // 320×320 copy from the origin.
        RenderTexture.active = rt;
        screenShot.ReadPixels(new Rect(0, 0, screenShot.width, screenShot.height), 0, 0);
        // Apply uploads the read pixels so the texture can be shown and encoded.
        screenShot.Apply();

        yield return new WaitForEndOfFrame();

        // The PNG bytes stay in mBytes until Button_Sure uploads them.
        mBytes = screenShot.EncodeToPNG();

        DestroyImmediate(NewCamera);

        yield return new WaitForEndOfFrame();

        SetUIStatus(2);
        // Shows the capture as a 165×165 preview, centered and upright regardless of earlier moves
        // and rotations.
        mTexture.mainTexture = screenShot;
        mTexture.GetComponent<UIWidget>().height = 165;
        mTexture.GetComponent<UIWidget>().width = 165;
        mTexture.transform.localPosition = Vector3.zero;
        mTexture.transform.localRotation = Quaternion.identity;

        yield break;
    }

    #region 上傳
    /// <summary>
    /// 上傳圖片
    /// </summary>
    /// <returns></returns>
    IEnumerator UpLoadPic(byte[] vBytes)
    {
        TResObject vObject = new TResObject();
        // The URL is built from the web server IP returned by GameMgr and uses plain http.
        string vPath = string.Format("http://{0}/DC_Slot/PersonInfo.aspx", GameInfo.GameMgr.GetWebServerIP());

        WWWForm vForm = new WWWForm();
        // The PlayerID field comes from RoleMgr.Base, while the hash below is built from
        // RoleMgr.PlayerID.
        vForm.AddField("PlayerID", GameInfo.RoleMgr.Base.PlayerID.ToString());

        // 雜湊值
        String vHash = String.Format("{0}{1}", GameInfo.RoleMgr.PlayerID, "<HASH_SALT>");
        // The Hash field is the MD5 of the player ID followed by a fixed string.
        vHash = vHash.ToMD5();
        vForm.AddField("Hash", vHash);

        // The PNG is sent as a multipart file field named "pic".
        vForm.AddBinaryData("pic", vBytes, "screenShot.png", "image/png");

        // Waits for Tools.Poster to finish through the coroutine manager; it fills vObject with
        // the error flag and the response text.
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vPath, vForm, vObject));

        if (vObject.IsErr == false)
        {
            rResult vResult = Tools.DeserializeObject<rResult>(vObject.Text);
            Debug.Log(vResult.Result);

            // Only a result of 0 refreshes the pictures and closes the UI. Any other result, or a
            // request error, leaves the editor open.
            if (vResult.Result == 0)
            {
                ResetPic();
            }
        }

        yield break;
    }

    /// <summary>
    /// 關閉UI並更新大頭照
    /// </summary>
    void ResetPic()
    {

        #region

        // Each UI lookup below is null-checked, so UIs that GetUI doesn't return are skipped. Each
        // UI found reloads the head picture for the same player ID with true passed.
        TUI_Base t = GameInfo.UIMgr.GetUI(eUI.UserInfo);
        int j = GameInfo.RoleMgr.Base.PlayerID;

        if (t != null)
        {
            ((TUI_UserInfo)t).Person.Symbol.LoadHeadPic(j, true);
        }

        t = GameInfo.UIMgr.GetUI(eUI.Common);

        if (t != null)
        {
            ((TUI_Common)t).TopBar.Symbol.LoadHeadPic(j, true);
        }

        #region 遊戲頭像

        #region 英雄神偷
        t = GameInfo.UIMgr.GetUI(eUI.HeroSlot);

        if (t != null)
        {
            ((TUI_NewHeroSlot)t).SymBol.LoadHeadPic(j, true);
        }
        #endregion

        #region 森林王子
        t = GameInfo.UIMgr.GetUI(eUI.RaltalioSlot);

        if (t != null)
        {
            ((TUI_RaltalioSlot)t).Symbol.LoadHeadPic(j, true);
        }
        #endregion

        #region 水果拉霸
        t = GameInfo.UIMgr.GetUI(eUI.FruitSlot);

        if (t != null)
        {
            ((TUI_FruitSlot)t).Symbol.LoadHeadPic(j, true);
        }
        #endregion

        #region 海神歷險
        t = GameInfo.UIMgr.GetUI(eUI.OceanSlot);

        if (t != null)
        {
            ((TUI_OceanSlot)t).Symbol.LoadHeadPic(j, true);
        }
        #endregion

        #region 真情玉女
        t = GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);

        if (t != null)
        {
            ((TUI_TSGirlsSlot)t).Symbol.LoadHeadPic(j, true);
        }
        #endregion

        #region 繽紛花朵
        t = GameInfo.UIMgr.GetUI(eUI.FlowerSlot);

        if (t != null)
        {
            ((TUI_FlowerSlot)t).SymBol.LoadHeadPic(j, true);
        }
        #endregion

        #region 紅利財神
        t = GameInfo.UIMgr.GetUI(eUI.TreasureSlot);

        if (t != null)
        {
            ((TUI_TreasureSlot)t).SymBol.LoadHeadPic(j, true);
        }
        #endregion

        #region 刮刮樂
        t = GameInfo.UIMgr.GetUI(eUI.Scratch);

        if (t != null)
        {
            ((TUI_Scratch)t).Symbol.LoadHeadPic(j, true);
        }
        #endregion

        #region 三國無雙
        t = GameInfo.UIMgr.GetUI(eUI.SanGoSlot);

        if (t != null)
        {
            ((TUI_SanGoSlot)t).SymBol.LoadHeadPic(j, true);
        }
        #endregion

        #region 幸運小丑
        t = GameInfo.UIMgr.GetUI(eUI.JokerSlot);

        if (t != null)
        {
            ((TUI_JokerSlot)t).SymBol.LoadHeadPic(j, true);
        }
        #endregion

        #region 呼拉里卡
        t = GameInfo.UIMgr.GetUI(eUI.HulaSlot);

        if (t != null)
        {
            ((TUI_HulaSlot)t).Symbol.LoadHeadPic(j, true);
        }
        #endregion

        #region 森林奧瑞
        t = GameInfo.UIMgr.GetUI(eUI.SkySonSlot);

        if (t != null)
        {
            ((TUI_SkySonSlot)t).SymBol.LoadHeadPic(j, true);
        }
        #endregion

        #region 大力牛牛
        t = GameInfo.UIMgr.GetUI(eUI.MowCowSlot);

        if (t != null)
        {
            ((TUI_MowCowSLot)t).SymBol.LoadHeadPic(j, true);
        }
        #endregion

        #endregion

        // The photo UI closes only after every refresh call has been made.
        GameInfo.UIMgr.CloseUI(eUI.Photo);

        #endregion

        
    }
    #endregion

    #region 介面狀態
    /// <summary>
    /// 介面狀態
    /// </summary>
    /// <param name="vKind"></param>
    void SetUIStatus(byte vKind)
    {

        // Only kinds 0, 1 and 2 are handled; any other value leaves every control unchanged.
        switch (vKind)
        {
            case 0:

                mButton_Album.SetActive(true);
                mButton_TakePhoto.SetActive(false);
                mButton_CutPhoto.SetActive(false);
                mButton_Sure.SetActive(false);
                mButton_TurnLeft.SetActive(false);
                mButton_TurnRight.SetActive(false);

                mScanZoneObj.SetActive(false);
                mPhotoZone.SetActive(false);

                mText.text = Const_Common.GetDataString(45101);



                // Panel dragging is enabled in modes 0 and 1 and disabled in mode 2, which keeps
                // the cropped preview in place.
                mUI.FindChild("Panel_Photo").GetComponent<UIDragObject>().enabled = true;

                break;

            case 1:

                mButton_Album.SetActive(true);
                mButton_TakePhoto.SetActive(true);
                mButton_CutPhoto.SetActive(true);
                mButton_Sure.SetActive(false);
                mButton_TurnLeft.SetActive(true);
                mButton_TurnRight.SetActive(true);

                mScanZoneObj.SetActive(true);
                mPhotoZone.SetActive(true);

                mText.text = Const_Common.GetDataString(45106);

                mUI.FindChild("Panel_Photo").GetComponent<UIDragObject>().enabled = true;

                break;

            case 2:

                mButton_Album.SetActive(true);
                mButton_TakePhoto.SetActive(false);
                mButton_CutPhoto.SetActive(false);
                mButton_Sure.SetActive(true);
                mButton_TurnLeft.SetActive(false);
                mButton_TurnRight.SetActive(false);

                mScanZoneObj.SetActive(false);
                mPhotoZone.SetActive(false);

                // Only mode 2 reactivates mText explicitly.
                mText.gameObject.SetActive(true);
                mText.text = Const_Common.GetDataString(45107);

                mUI.FindChild("Panel_Photo").GetComponent<UIDragObject>().enabled = false;

                break;

        }
    }
    #endregion
}
