/*
 * Drives the look and sound of a 3D slot-machine cabinet: it swaps materials on the cabinet and
 * button renderers, sets shader floats on light materials, shows numbers on digit displays by
 * choosing one material per digit, and plays button and music clips. Awake finds the child objects
 * and registers audio sources, and the Start coroutine then loads the machine, digit and audio
 * bundles one after another before SetShader and Init run. The public Do* methods assume that
 * setup is done. mSlot must be assigned through Slot before Update runs, because Update_Color and
 * most Do* methods read it. mMat_Orgin is the working copy of the cabinet's material array:
 * methods and coroutines change single slots by index and then assign the whole array back to the
 * renderer.
 */
using System.Collections;
using UnityEngine;

public class ONewMachine : MonoBehaviour
{
    /// <summary>
    /// The slot UI this machine belongs to; Awake fetches it and it also supplies the game type
    /// used to build audio bundle paths.
    /// </summary>
    private TUI_NewHeroSlot mUI;
    private ONewHeroSlot mSlot;
    private GameObject mButton_1, mButton_2, mButton_3, mButton_Max, mButton_Start, mNum_L, mNum_R, mBar_Effect1, mBar_Effect2, mBar_Effect3, mBG_Music;
    private float mColor_R, mColor_G, mColor_B;
    /// <summary>
    /// Current phase, 1 to 6, of the colour cycle in Update_Color; it starts at 1.
    /// </summary>
    private byte mStatus_Color = 1;
    /// <summary>
    /// mPath is the audio bundle path used by ChangeMusic. mName is the name of the music track
    /// last requested, and it is empty when no track is set.
    /// </summary>
    private string mPath = string.Empty, mName = string.Empty;

    /// <summary>
    /// mMat_Machine holds the bundle materials, renamed so GetMat can find them by name. mMat_Orgin
    /// is the cabinet's own material array, edited slot by slot. mMat_Num1 and mMat_Num2 hold ten
    /// digit materials indexed by digit value, and the Top, L and R arrays are assembled from them
    /// for each display.
    /// </summary>
    private Material[] mMat_Machine, mMat_Orgin, mMat_Num1, mMat_Num2, mMat_Num_Top, mMat_Num_L, mMat_Num_R;
    /// <summary>
    /// One audio source for each button, one for mode music on this object and one for the looping
    /// background on the BGMusic child.
    /// </summary>
    private TAudio mAud_Button1, mAud_Button2, mAud_Button3, mAud_Button_Max, mAud_Button_Start, mAud_Music, mAud_BG;

    /// <summary>
    /// Writes go through SetSlot, and reads return the stored slot.
    /// </summary>
    public ONewHeroSlot Slot { get { return mSlot; } set { SetSlot(value); } }

    //---------------------------------------------------------------
    private void Awake()
    {
        // The UI must already be registered here, because Start, LoadAudio and LoadAllAudio all
        // use its GameType to build bundle paths.
        mUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        mPath = Const_Common.GetGameBundle(mUI.GameType, eBundleKind.Audio);

        // These children must exist under exactly these names; if Find returns null, reading
        // .gameObject throws and the rest of Awake is skipped.
        mButton_1 = this.transform.Find("Button_1").gameObject;
        mButton_2 = this.transform.Find("Button_2").gameObject;
        mButton_3 = this.transform.Find("Button_3").gameObject;
        mButton_Max = this.transform.Find("Button_Max").gameObject;
        mButton_Start = this.transform.Find("Button_Start").gameObject;
        mNum_L = this.transform.Find("Num_L").gameObject;
        mNum_R = this.transform.Find("Num_R").gameObject;
        mBG_Music = this.transform.Find("BGMusic").gameObject;

        // Button sounds sit on their own button objects, the mode music on this object and the
        // background loop on BGMusic, so the two music sources can play at the same time.
        mAud_Button1 = GameInfo.AudioMgr.Add(mButton_1, eAudio.Sound);
        mAud_Button2 = GameInfo.AudioMgr.Add(mButton_2, eAudio.Sound);
        mAud_Button3 = GameInfo.AudioMgr.Add(mButton_3, eAudio.Sound);
        mAud_Button_Max = GameInfo.AudioMgr.Add(mButton_Max, eAudio.Sound);
        mAud_Button_Start = GameInfo.AudioMgr.Add(mButton_Start, eAudio.Sound);
        mAud_Music = GameInfo.AudioMgr.Add(this.gameObject, eAudio.Music);
        mAud_BG = GameInfo.AudioMgr.Add(mBG_Music, eAudio.Music);
    }

    /// <summary>
    /// Runs across several frames because each bundle load is awaited in turn. The machine
    /// materials must load first, since SetMat fills mMat_Orgin and GetMat reads mMat_Machine. The
    /// digit materials must be in place before Init calls SetNum, and SetShader must run before
    /// Init writes the light floats.
    /// </summary>
    IEnumerator Start()
    {
        //-----讀取機型材質-----
        TResObject vObject = new TResObject();
        // One TResObject is reused for all three bundle loads, so each result is read straight
        // after its yield, before the next load overwrites Obj.
        string vPath = string.Empty;
        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/Mats/";
        // Only the machine material bundle name carries the language suffix; the two digit bundles
        // share one name for every language.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Mat_Machine" + GameInfo.RoleMgr.LanguageString, vObject, true));
        GameObject vMat_Machine = vObject.Obj as GameObject;
        if (vMat_Machine != null)
        {
            mUI.AddToBone(vMat_Machine, string.Empty, eBone.Common);
            SetMat(vMat_Machine);
        }

        GameObject vMat_Top = this.transform.Find("Top").gameObject;

        //-----讀取數字材質-----
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Mat_Num1", vObject, true));
        GameObject vMat_Num1 = vObject.Obj as GameObject;
        if (vMat_Num1 != null)
        {
            mUI.AddToBone(vMat_Num1, string.Empty, eBone.Common);
            SetNum1(vMat_Num1);
        }

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Mat_Num2", vObject, true));
        GameObject vMat_Num2 = vObject.Obj as GameObject;
        if (vMat_Num2 != null)
        {
            mUI.AddToBone(vMat_Num2, string.Empty, eBone.Common);
            SetNum2(vMat_Num2);
        }

        //-----讀取音效-----
        yield return StartCoroutine(LoadAudio("Aud_Backround", "BG_001"));
        // Both audio loads are awaited before materials are set, so the background already plays
        // while the cabinet finishes its setup.
        yield return StartCoroutine(LoadAllAudio("Aud_Button"));

        //-----設定材質-----
        SetShader();

        //-----初始化-----
        Init();

        // Disposed only after all three bundles have been read into the arrays.
        vObject.Dispose();
        vObject = null;
    }

    //-----取得系統參考-----
    private TUI_NewHeroSlot GetUI() { return mUI; }

    //------------------------------------------------------------------------------------------------背景音效
    private IEnumerator LoadAudio(string vName, string vAudioName)
    {
        // Loads one named clip from the game's audio bundle; only the "Aud_Backround" request is
        // used, and any other name is loaded and then disposed unused.
        TResObject vObject = new TResObject();
        string vPath = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
        yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, vName, vAudioName, vObject));

        // On success the clip loops and starts at once. On failure the clip is cleared so no
        // earlier clip keeps playing.
        if (vName == "Aud_Backround")
        {
            if (vObject.Obj != null)
            {
                mAud_BG.clip = vObject.Obj as AudioClip;
                mAud_BG.playOnAwake = false;
                mAud_BG.loop = true;
                mAud_BG.Play();
            }
            else
            {
                mAud_BG.clip = null;
            }
        }

        vObject.Dispose();
        vObject = null;
    }

    //------------------------------------------------------------------------------------------------按鈕音效
    private IEnumerator LoadAllAudio(string vName)
    {
        // Loads every clip in the named bundle and assigns clips by name: BTN_001 goes to Max,
        // BTN_002 to Start, and BTN_003 is shared by the three stop buttons. Clips with other
        // names are ignored, and if a name appears twice the later one wins.
        TResObject vObject = new TResObject();
        string vPath = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vPath, vName, vObject));

        // When the bundle yields nothing, the button sources keep whatever clip they had.
        if (vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vObject.Objs[i].name == "BTN_001")
                {
                    mAud_Button_Max.clip = vObject.Objs[i] as AudioClip;
                    mAud_Button_Max.playOnAwake = false;
                    mAud_Button_Max.loop = false;
                }

                if (vObject.Objs[i].name == "BTN_002")
                {
                    mAud_Button_Start.clip = vObject.Objs[i] as AudioClip;
                    mAud_Button_Start.playOnAwake = false;
                    mAud_Button_Start.loop = false;
                }

                if (vObject.Objs[i].name == "BTN_003")
                {
                    mAud_Button1.clip = vObject.Objs[i] as AudioClip;
                    mAud_Button1.playOnAwake = false;
                    mAud_Button1.loop = false;

                    mAud_Button2.clip = vObject.Objs[i] as AudioClip;
                    mAud_Button2.playOnAwake = false;
                    mAud_Button2.loop = false;

                    mAud_Button3.clip = vObject.Objs[i] as AudioClip;
                    mAud_Button3.playOnAwake = false;
                    mAud_Button3.loop = false;
                }
            }
        }
        vObject.Dispose();
        vObject = null;
    }

    //---------------------------------------------------------------
    private void Update()
    {
        // Runs every frame, so mSlot must be set before the first frame after Awake.
        Update_Color();
    }

    //-----控制霓虹變色-----
    private void Update_Color()
    {
        // The hue cycle runs only while the slot's current mode counts as bonus; otherwise the
        // colour set by DoChangeColor stays.
        if (!mSlot.CheckIsBonus(mSlot.Mode)) { return; }
        float vSpeed = 0.05f;
        // Walks the colour wheel in six phases with one channel changing per phase: red to magenta
        // (B up), magenta to blue (R down), blue to cyan (G up), cyan to green (B down), green to
        // yellow (R up), yellow to red (G down), then back to phase 1. The step is 0.05 per frame,
        // so in phase 1 B goes 0, 0.05, 0.10 and so on, and it clamps to 1 after about 20 frames.
        switch (mStatus_Color)
        {
            case 1: mColor_R = 1; mColor_G = 0; mColor_B += vSpeed; if (mColor_B >= 1) { mColor_B = 1; mStatus_Color++; } break;
            case 2: mColor_R -= vSpeed; mColor_G = 0; mColor_B = 1; if (mColor_R <= 0) { mColor_R = 0; mStatus_Color++; } break;
            case 3: mColor_R = 0; mColor_G += vSpeed; mColor_B = 1; if (mColor_G >= 1) { mColor_G = 1; mStatus_Color++; } break;
            case 4: mColor_R = 0; mColor_G = 1; mColor_B -= vSpeed; if (mColor_B <= 0) { mColor_B = 0; mStatus_Color++; } break;
            case 5: mColor_R += vSpeed; mColor_G = 1; mColor_B = 0; if (mColor_R >= 1) { mColor_R = 1; mStatus_Color++; } break;
            case 6: mColor_R = 1; mColor_G -= vSpeed; mColor_B = 0; if (mColor_G <= 0) { mColor_G = 0; mStatus_Color = 1; } break;
        }
        // Entries of HeroSlotLight from index 1 onward are material indices on this renderer, and
        // entry 0 is skipped here just as in SetShader, Init and DoChangeColor.
        for (int i = 1; i < Const_NewHeroSlot.HeroSlotLight.Length; i++)
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_R", mColor_R);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_G", mColor_G);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_B", mColor_B);
        }
    }

    //---------------------------------------------------------------
    private void OnDestroy()
    {
        // Releases the sources registered in Awake through the audio manager.
        mAud_Button1.Free();
        mAud_Button2.Free();
        mAud_Button3.Free();
        mAud_Button_Max.Free();
        mAud_Button_Start.Free();
        mAud_Music.Free();
    }

    //-----取得材質-----
    private Material GetMat(string vMat)
    {
        // Linear search by name, returning the first match or null. The names are the ones SetMat
        // assigned from HeroMachineMat, so this needs the machine bundle to have loaded. A null
        // result is assigned straight into material slots by the callers.
        for (int i = 0; i < mMat_Machine.Length; i++)
        {
            if (mMat_Machine[i].name == vMat)
            {
                return mMat_Machine[i];
            }
        }
        return null;
    }

    //-----設定機型-----
    private void SetSlot(ONewHeroSlot vSlot)
    {
        mSlot = vSlot;
    }
    
    //---------------------------------------------------------------
    public void SetNum(int vKind, int vNum)
    {
        // Kind 1 is the eight-digit top display, and kinds 2 and 3 are the two-digit left and
        // right displays. Any other kind does nothing.
        string vNumStr;
        switch (vKind)
        {
            case 1:
                // Zero-padded to eight characters, and the least significant digit goes to
                // material 0. For example, 1234 becomes "00001234", so [0] gets digit 4, [1] gets
                // 3, [2] gets 2, [3] gets 1 and [4] to [7] get 0.
                vNumStr = vNum.ToString("D8");
                mMat_Num_Top[0] = mMat_Num2[vNumStr[7] - '0'];
                mMat_Num_Top[1] = mMat_Num2[vNumStr[6] - '0'];
                mMat_Num_Top[2] = mMat_Num2[vNumStr[5] - '0'];
                mMat_Num_Top[3] = mMat_Num2[vNumStr[4] - '0'];
                mMat_Num_Top[4] = mMat_Num2[vNumStr[3] - '0'];
                mMat_Num_Top[5] = mMat_Num2[vNumStr[2] - '0'];
                mMat_Num_Top[6] = mMat_Num2[vNumStr[1] - '0'];
                mMat_Num_Top[7] = mMat_Num2[vNumStr[0] - '0'];
                this.transform.Find("Top").GetComponent<Renderer>().materials = mMat_Num_Top;
                break;
            case 2:
                // Unlike the top display, index 0 here gets the tens digit: 7 becomes "07", so [0]
                // gets 0 and [1] gets 7. A value above 99 gives three characters and only the
                // first two are read, so 123 shows as 1 and 2.
                vNumStr = vNum.ToString("D2");
                mMat_Num_L[1] = mMat_Num1[vNumStr[1] - '0'];
                mMat_Num_L[0] = mMat_Num1[vNumStr[0] - '0'];
                mNum_L.GetComponent<Renderer>().materials = mMat_Num_L;
                break;
            case 3:
                vNumStr = vNum.ToString("D2");
                mMat_Num_R[1] = mMat_Num1[vNumStr[1] - '0'];
                mMat_Num_R[0] = mMat_Num1[vNumStr[0] - '0'];
                mNum_R.GetComponent<Renderer>().materials = mMat_Num_R;
                break;
        }
    }

    //-----設定數字1-----
    private void SetNum1(GameObject vMat)
    {
        if (vMat == null) { return; }
        // Takes ten materials from the loaded object, where index equals digit. It also allocates
        // the two-slot L and R arrays, so SetNum kinds 2 and 3 depend on this having run.
        mMat_Num1 = new Material[10];
        mMat_Num_L = new Material[2];
        mMat_Num_R = new Material[2];
        for (int i = 0; i < 10; i++) { mMat_Num1[i] = vMat.GetComponent<Renderer>().materials[i]; }
    }

    //-----設定數字2-----
    private void SetNum2(GameObject vMat)
    {
        if (vMat == null) { return; }
        // Same as SetNum1 for the top display, allocating the eight-slot array that SetNum kind 1
        // fills.
        mMat_Num2 = new Material[10];
        mMat_Num_Top = new Material[8];
        for (int i = 0; i < 10; i++) { mMat_Num2[i] = vMat.GetComponent<Renderer>().materials[i]; }
    }

    //-----設定機型材質-----
    private void SetMat(GameObject vMat)
    {
        if (vMat == null) { return; }
        // The bundle object's materials are kept only for lookup by name. The cabinet keeps its
        // own materials until a method puts one of these into a slot.
        int vMatCount = vMat.GetComponent<Renderer>().materials.Length;
        mMat_Machine = new Material[vMatCount];
        for (int i = 0; i < vMatCount; i++)
        {
            mMat_Machine[i] = vMat.GetComponent<Renderer>().materials[i];
            // Renames by position, so HeroMachineMat must have at least as many entries as the
            // bundle object has materials, and its order decides which name each material gets.
            mMat_Machine[i].name = Const_NewHeroSlot.HeroMachineMat[i];
        }

        // Snapshots the cabinet's current materials and assigns them back. Later methods can then
        // change a single slot in mMat_Orgin and push the whole array.
        mMat_Orgin = new Material[GetComponent<Renderer>().materials.Length];
        for (int i = 0; i < GetComponent<Renderer>().materials.Length; i++) { mMat_Orgin[i] = GetComponent<Renderer>().materials[i]; }
        GetComponent<Renderer>().materials = mMat_Orgin;
    }

    //---------------------------------------------------------------
    private void SetShader()
    {
        // Switches every light material (index 1 onward) to the Custom/Flicking shader. The
        // _R/_G/_B, _Speed1, _X and _Y floats set by the other methods are read from this shader.
        Shader vShader = Shader.Find("Custom/Flicking");
        for (int i = 1; i < Const_NewHeroSlot.HeroSlotLight.Length; i++)
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].shader = vShader;
        }
    }

    //-----Max跳動動畫-----
    private void Animate_Max()
    {
        // Plays the button's default animation together with its click sound.
        mButton_Max.GetComponent<Animation>().Play();
        mAud_Button_Max.Play();
    }

    //-----Start跳動動畫-----
    private void Animate_Start()
    {
        mButton_Start.GetComponent<Animation>().Play();
        mAud_Button_Start.Play();
    }

    //-----特殊獎項條紋-----
    private void Effect_Start()
    {
        // Labels appear only in bonus play.
        if (!mSlot.IsBonus) { return; }
     
        if (mBar_Effect1 != null) { mBar_Effect1.SetActive(true); }
        if (mBar_Effect2 != null) { mBar_Effect2.SetActive(true); }
        if (mBar_Effect3 != null) { mBar_Effect3.SetActive(true); }

        // For each step i from 0 to 2, the value in HeroStop at row Order, column i picks which of
        // the three bars gets the label i + 1. Values other than 1 to 3 label nothing.
        int vOrder = mSlot.Order;
        for (int i = 0; i < 3; i++)
        {
            switch (Const_NewHeroSlot.HeroStop[vOrder, i])
            {
                case 1:
                    if (mBar_Effect1 != null) { mBar_Effect1.transform.Find("Label").GetComponent<UILabel>().text = (i + 1).ToString(); }
                    break;
                case 2:
                    if (mBar_Effect2 != null) { mBar_Effect2.transform.Find("Label").GetComponent<UILabel>().text = (i + 1).ToString(); }
                    break;
                case 3:
                    if (mBar_Effect3 != null) { mBar_Effect3.transform.Find("Label").GetComponent<UILabel>().text = (i + 1).ToString(); }
                    break;
            }
        }
    }

    //-----初始化-----
    private void Init()
    {
        // Zeroes all three displays, resets every light material to speed 0, value 1/0 and offset
        // 0, sets it to white, and then applies the idle state through DoReset.
        SetNum(1, 0);
        SetNum(2, 0);
        SetNum(3, 0);

        for (int i = 1; i < Const_NewHeroSlot.HeroSlotLight.Length; i++)
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_Speed1", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_Speed2", 5);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_Value1", 1);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_Value2", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_X", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_Y", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_R", 1);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_G", 1);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_B", 1);
        }

        DoReset();
    }

    //-----下注動作-----
    public void DoBet(eHeroMode vMode)
    {
        // Slots 8 to 10 go back to their unlit materials and all three stop buttons are reset. The
        // Max button gets hero_max, while DoReset gives it hero_max_a.
        mMat_Orgin[8] = GetMat("hero_L_01h");
        mMat_Orgin[9] = GetMat("hero_A_01h");
        mMat_Orgin[10] = GetMat("hero_R_01h");
        mButton_1.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        mButton_2.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        mButton_3.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        mButton_Max.transform.Find("Cylinder09").GetComponent<Renderer>().material = GetMat("hero_max");
        // The whole array is pushed after the slot edits, so all changes show together.
        GetComponent<Renderer>().materials = mMat_Orgin;
        Animate_Max();
        DoBeting();
        // ChangeMusic runs on the coroutine manager and may finish after DoBet returns, while
        // Beting animates slot 6 and the right display over the next 0.6 s.
        GameInfo.CoroutineMgr.StartCoroutine(ChangeMusic(vMode));
    }

    //-----起動動作-----
    public void DoStartup()
    {
        Animate_Start();
        Effect_Start();
    }

    //-----按鈕下壓動作-----
    public void DoStopDown(int vNum)
    {
        // Each bar is checked independently. A bar still running shows its unlit material and
        // plain button, and a stopped bar shows its lit "_a" material, the slot_08h button and
        // plays its sound. Each call therefore plays the sound of every bar already stopped, not
        // only the bar that just stopped.
        if (mSlot.Bar1.IsStart)
        {
            mMat_Orgin[8] = GetMat("hero_L_01h");
            mButton_1.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        }
        else
        {
            mMat_Orgin[8] = GetMat("hero_L_01h_a");
            mButton_1.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("slot_08h");
            mAud_Button1.Play();
        }

        if (mSlot.Bar2.IsStart)
        {
            mMat_Orgin[9] = GetMat("hero_A_01h");
            mButton_2.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        }
        else
        {
            mMat_Orgin[9] = GetMat("hero_A_01h_a");
            mButton_2.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("slot_08h");
            mAud_Button2.Play();
        }

        if (mSlot.Bar3.IsStart)
        {
            mMat_Orgin[10] = GetMat("hero_R_01h");
            mButton_3.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        }
        else
        {
            mMat_Orgin[10] = GetMat("hero_R_01h_a");
            mButton_3.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("slot_08h");
            mAud_Button3.Play();
        }
        // Pushed once after all three bars are decided.
        GetComponent<Renderer>().materials = mMat_Orgin;
    }
    
    //-----結算動作-----
    public void DoBalance(bool vIsPrize)
    {
    }

    //-----機台還原-----
    public void DoReset()
    {
        // Restores the idle cabinet: light motion for the current bonus state, zeroed displays,
        // default materials in slots 5, 6 and 8 to 10, plain buttons and the dimmed Max button.
        // mMat_Orgin must therefore have at least 11 slots.
        DoBreathing();
        DoFlowing();
        SetNum(1, 0);
        SetNum(2, 0);
        SetNum(3, 0);
        mMat_Orgin[5] = GetMat("hero_LOGO_01_a");
        mMat_Orgin[6] = GetMat("hero_F_03h_d");
        mMat_Orgin[8] = GetMat("hero_L_01h");
        mMat_Orgin[9] = GetMat("hero_A_01h");
        mMat_Orgin[10] = GetMat("hero_R_01h");
        GetComponent<Renderer>().materials = mMat_Orgin;
        mButton_1.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        mButton_2.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        mButton_3.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        mButton_Max.transform.Find("Cylinder09").GetComponent<Renderer>().material = GetMat("hero_max_a");
        // Bonus play resets to the ANY7 colour, purple (0.5, 0, 1), and other play resets to
        // white.
        if (mSlot.IsBonus) { DoChangeColor(eHeroPrize.ANY7); }
        else { DoChangeColor(eHeroPrize.NONE); }
        DoLighting();
    }

    //-----機台顏色改變-----
    public void DoChangeColor(eHeroPrize vPrize)
    {
        // Maps a prize to one RGB value for all light materials. For example, REPLAY gives (0,
        // 0.7, 1) and BELL gives (1, 1, 0).
        float vColor_R, vColor_G, vColor_B;
        switch (vPrize)
        {
            case eHeroPrize.REPLAY:
                vColor_R = 0.0f; vColor_G = 0.7f; vColor_B = 1.0f; break;
            case eHeroPrize.BELL:
                vColor_R = 1.0f; vColor_G = 1.0f; vColor_B = 0.0f; break;
            case eHeroPrize.FLOWER1:
            case eHeroPrize.FLOWER2:
                vColor_R = 1.0f; vColor_G = 0.0f; vColor_B = 0.0f; break;
            case eHeroPrize.MELON:
                vColor_R = 0.0f; vColor_G = 1.0f; vColor_B = 0.0f; break;
            case eHeroPrize.ANY7:
            case eHeroPrize.HERO:
                vColor_R = 0.5f; vColor_G = 0.0f; vColor_B = 1.0f; break;
            case eHeroPrize.BONUSGRAY:
            case eHeroPrize.BONUSBELL:
                vColor_R = 1.0f; vColor_G = 0.4f; vColor_B = 0.0f; break;
            // Any prize not listed, including NONE, gives white.
            default:
                vColor_R = 1.0f; vColor_G = 1.0f; vColor_B = 1.0f; break;
        }
        // The colour is written only once. During bonus mode Update_Color overwrites the same
        // floats on the next frame.
        for (int i = 1; i < Const_NewHeroSlot.HeroSlotLight.Length; i++)
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_R", vColor_R);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_G", vColor_G);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_B", vColor_B);
        }
    }

    //-----等待下注-----
    private void DoBeting()
    {
        // Started on the coroutine manager, so DoBet returns before the animation runs.
        GameInfo.CoroutineMgr.StartCoroutine(Beting());
    }

    //-----中獎閃燈-----
    public void DoFlicking(eHeroPrize vPrize)
    {
        // Both coroutines start together: Flicking1 pulses the light shader and Flicking2 swaps
        // cabinet materials. Both stop once mSlot.Stage is no longer StopBar3.
        GameInfo.CoroutineMgr.StartCoroutine(Flicking1(vPrize));
        GameInfo.CoroutineMgr.StartCoroutine(Flicking2(vPrize));
    }

    //-----中獎亮燈-----
    public void DoLighting()
    {
        // Light_2 goes dark outside bonus play; in bonus play its colour is left as it is.
        if (!mSlot.IsBonus)
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_R", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_G", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_B", 0);
        }
    }

    //-----呼吸正方形-----
    public void DoBreathing()
    {
        // Light_2 moves at speed 50 only in bonus play and stops otherwise, while Light_3 always
        // moves at speed 50.
        if (mSlot.IsBonus)
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_Speed1", 50);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_X", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_Y", 0);
        }
        else
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_Speed1", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_X", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_Y", 0);
        }
        // The _X and _Y values here are always 0, so speed alone separates moving from still.
        GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_3].SetFloat("_Speed1", 50);
        GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_3].SetFloat("_X", 0);
        GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_3].SetFloat("_Y", 0);
    }

    //-----流動條紋-----
    public void DoFlowing()
    {
        // In bonus play Light_1 and Light_5 move at speed 50 with opposite _Y values, 1 and -1.
        // Otherwise both stop.
        if (mSlot.IsBonus)
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_Speed1", 50);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_X", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_Y", 1);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_Speed1", 50);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_X", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_Y", -1);
        }
        else
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_Speed1", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_X", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_Y", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_Speed1", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_X", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_Y", 0);
        }
        // Light_6 always moves along _X, whatever the bonus state.
        GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_6].SetFloat("_Speed1", 50);
        GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_6].SetFloat("_X", 1);
        GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_6].SetFloat("_Y", 0);
    }

    //-----等待下注-----
    private IEnumerator Beting()
    {
        // Returns early if the machine bundle never loaded, since the indices below read
        // mMat_Machine.
        if (mMat_Machine == null) { yield break; }

        // Steps slot 6 through machine materials 11 to 14 at 0.2 s intervals while the right
        // display counts 1, 2, 3, so mMat_Machine needs at least 15 entries. The sequence ends on
        // material 14 with the display left at 3.
        mMat_Orgin[6] = mMat_Machine[11];
        GetComponent<Renderer>().materials = mMat_Orgin;
        SetNum(3, 1);
        yield return new WaitForSeconds(0.2f);

        mMat_Orgin[6] = mMat_Machine[12];
        GetComponent<Renderer>().materials = mMat_Orgin;
        SetNum(3, 2);
        yield return new WaitForSeconds(0.2f);

        mMat_Orgin[6] = mMat_Machine[13];
        GetComponent<Renderer>().materials = mMat_Orgin;
        SetNum(3, 3);
        yield return new WaitForSeconds(0.2f);

        mMat_Orgin[6] = mMat_Machine[14];
        GetComponent<Renderer>().materials = mMat_Orgin;
    }

    //-----一般特殊閃燈-----
    public IEnumerator Flicking1(eHeroPrize vPrize)
    {
        if (mMat_Machine == null) { yield break; }
        // The left display shows the slot's Rate before the bonus check, so bonus rounds update it
        // too.
        SetNum(2, mSlot.Rate);
        // In bonus play the prize colour and pulsing are skipped, which leaves the bonus colour
        // cycle alone.
        if (mSlot.IsBonus) { yield break; }
        DoChangeColor(vPrize);

        // Each pass sets Light_1, Light_2 and Light_5 to speed 500 for 0.5 s and then to speed 0.
        // The loop is capped at 1000 passes.
        for (int i = 0; i < 1000; i++)
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_Speed1", 500);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_X", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_Y", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_Speed1", 500);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_X", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_Y", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_Speed1", 500);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_X", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_Y", 0);
            yield return new WaitForSeconds(0.5f);

            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_Speed1", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_X", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_Y", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_Speed1", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_X", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_Y", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_Speed1", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_X", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_Y", 0);

            // Checked after the off block, so the lights are left at speed 0 when the stage leaves
            // StopBar3.
            if (mSlot.Stage != eHeroSlotStage.StopBar3) { break; }
        }
    }

    //-----特殊獎項閃燈-----
    public IEnumerator Flicking2(eHeroPrize vPrize)
    {
        // Flicking2 writes the same mMat_Orgin slots as DoStopDown and DoReset, so whichever runs
        // last decides what shows.
        if (mMat_Machine == null) { yield break; }
       
        // Each pass shows the lit set of slots 3, 5 and 7 to 10 for Sec_Flicker seconds and then
        // the unlit set. The cap of 1000 passes allows up to 2000 × Sec_Flicker seconds.
        for (int i = 0; i < 1000; i++)
        {
            mMat_Orgin[3] = GetMat("hero_F_04h");
            mMat_Orgin[5] = GetMat("hero_LOGO_01_b");
            mMat_Orgin[7] = GetMat("hero_H_01h_ab_1");
            mMat_Orgin[8] = GetMat("hero_L_01h_a");
            mMat_Orgin[9] = GetMat("hero_A_01h_a");
            mMat_Orgin[10] = GetMat("hero_R_01h_a");
            GetComponent<Renderer>().materials = mMat_Orgin;
            yield return new WaitForSeconds(Const_NewHeroSlot.Sec_Flicker);

            mMat_Orgin[3] = GetMat("hero_F_04h_d");
            mMat_Orgin[5] = GetMat("hero_LOGO_01_a");
            mMat_Orgin[7] = GetMat("hero_H_01h_ab");
            mMat_Orgin[8] = GetMat("hero_L_01h");
            mMat_Orgin[9] = GetMat("hero_A_01h");
            mMat_Orgin[10] = GetMat("hero_R_01h");
            GetComponent<Renderer>().materials = mMat_Orgin;

            // Exits right after the unlit set, before the second wait, so the cabinet goes
            // straight to DoReset.
            if (mSlot.Stage != eHeroSlotStage.StopBar3) { break; }
            yield return new WaitForSeconds(Const_NewHeroSlot.Sec_Flicker);
        }
        // Restores idle materials, displays and colours once flashing ends, whether the stage
        // changed or the cap was reached.
        DoReset();
    }

    //-----音樂切換-----
    private IEnumerator ChangeMusic(eHeroMode vMode)
    {
        // Maps the mode to a music track name: the normal modes share BG_001, the big and super
        // bonus modes share BG_008 and the crazy bonus mode uses BG_003.
        string vName = string.Empty;
        switch (vMode)
        {
            case eHeroMode.MODEA:
            case eHeroMode.MODEB:
            case eHeroMode.HEAVEN:
            case eHeroMode.PORTENT:
                vName = "BG_001"; break;
            case eHeroMode.ANY7:
            case eHeroMode.HERO:
                vName = string.Empty; break;
            case eHeroMode.BIGBONUS:
            case eHeroMode.SUPERBONUS:
                vName = "BG_008"; break;
            case eHeroMode.CRAZYBONUS:
                vName = "BG_003"; break;
        }

        // ANY7, HERO and any mode not listed give an empty name, which stops the music and clears
        // both the clip and mName.
        if (vName == string.Empty) { mName = string.Empty; mAud_Music.Stop(); mAud_Music.clip = null; yield break; }
        // Asking again for the track already set keeps it playing without reloading.
        if (mName == vName) { yield break; }
        // mName is set before the load, so a second request for the same track during the load
        // returns early. After a failed load the name stays set, and later requests for that track
        // do not retry.
        mName = vName;
        TResObject vObj = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAudioMP3(mPath, mName, vObj));
        // A loaded clip loops and starts at once, and a failed load clears the clip so no earlier
        // track keeps playing.
        if (vObj.Obj != null)
        {
            mAud_Music.clip = vObj.Obj as AudioClip;
            mAud_Music.loop = true;
            mAud_Music.Play();
        }
        else
        {
            mAud_Music.clip = null;
        }

        vObj.Dispose();
        vObj = null;
    }
}
