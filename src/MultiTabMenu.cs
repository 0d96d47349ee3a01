/*
 * Drives a set of toggle buttons that show and hide scene objects, in one of two looks chosen by
 * PC_UI. The label look swaps the "Label" text colour and the "On" child; the sprite look rebuilds
 * sprite names from the "name" child. Each instance keeps its state in SelectedCheck, and
 * instances read and write that field on each other. A header (SelectMeridiansBtn) forces its
 * SelectMeridians to match it, FindActiveMeridian recomputes a TitleBtn from the buttons beside
 * it, and AllBtnCheck recomputes SelectAllBtn from MeridianGroups. SelectAll and ClearAll force
 * every active "MultiBtn"-tagged button at once.
 */
using UnityEngine;

public class MultiTabMenu : MonoBehaviour
{
    /// <summary>
    /// Selected state of this button. Headers, sibling checks, SelectAll and ClearAll also read or
    /// overwrite it on other instances, so this flag and the visuals must always be changed
    /// together.
    /// </summary>
    public bool SelectedCheck;
    /// <summary>
    /// Object shown while this button is selected and hidden otherwise. OnEnable, SelectAll,
    /// SelectMeridiansBtn and ClearAll skip it when it is unassigned, but ActiveImageChange calls
    /// SetActive on it unconditionally, so any button using that method must have it set.
    /// </summary>
    public GameObject ActiveMeridians;
    /// <summary>
    /// Header button whose state FindActiveMeridian derives. It needs its own MultiTabMenu plus the
    /// "On"/"Label" or "name" children that match PC_UI.
    /// </summary>
    public GameObject TitleBtn;
    /// <summary>
    /// Buttons that AllBtnCheck inspects in sprite mode; each needs a MultiTabMenu. An empty array
    /// counts as all selected.
    /// </summary>
    public GameObject[] MeridianGroups;
    public GameObject SelectAllBtn;
    /// <summary>
    /// When true, OnEnable narrows SelectedCheck through BtnReCheck and redraws this button as a
    /// header.
    /// </summary>
    public bool TitleBtnCheck;
    /// <summary>
    /// Buttons that SelectMeridiansBtn sets together and that BtnReCheck checks.
    /// </summary>
    public GameObject[] SelectMeridians;
    /// <summary>
    /// True picks the label look, false the sprite-name look. SelectAll and ClearAll ignore it and
    /// always use the sprite look.
    /// </summary>
    public bool PC_UI;
    public GameObject ArrowUp;
    public GameObject Subtitle;

    /// <summary>
    /// Rotation state flipped by TapDownPC. It starts false, so the first call turns the object
    /// over.
    /// </summary>
    private bool down;

    /// <summary>
    /// Brings the look back in line with state each time the object is enabled. In PC mode it
    /// always resets to unselected and drops any earlier SelectedCheck. In sprite mode
    /// SelectedCheck comes from whether ActiveMeridians is active in the hierarchy. For headers it
    /// is then cleared if any SelectMeridians member is unselected.
    /// </summary>
    private void OnEnable()
    {
          
        if (PC_UI == true)
        {

            this.transform.Find("Label").GetComponent<UILabel>().color = Color.black;
            this.transform.Find("On").gameObject.SetActive(false);
            SelectedCheck = false;
        }
        else
        {
            // Objects named "Down" or "Up" are left untouched. Returning before the "name" lookup
            // below means they need no such child.
            if (this.transform.name == "Down" || this.transform.name == "Up")
                return;
            // The name sprite is split on '_' and only its first three parts are reused, so its
            // current suffix does not matter. For "p0_p1_p2_off_kor" with LanguageSet "eng", the
            // on state yields background "p0_p1_p2_on" and name "p0_p1_p2_on_eng". A name with
            // fewer than three parts throws IndexOutOfRangeException.
            var current = (this.transform.Find("name").GetComponent<UISprite>().spriteName).Split('_');
            
            // With no ActiveMeridians assigned, SelectedCheck keeps whatever value it already had.
            if (ActiveMeridians)
            {
                if (ActiveMeridians.activeInHierarchy)
                {
                    this.transform.GetComponent<UISprite>().spriteName = current[0]+ "_" + current[1]+ "_" + current[2] + "_on";
                    this.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = current[0] + "_"+ current[1] + "_"+ current[2] +"_on_"+L_SideMenu.LanguageSet;
                    SelectedCheck = true;
                }
                else if (!ActiveMeridians.activeInHierarchy)
                {
                    // The off background is the shared "M_back_off" sprite, not a name built from
                    // the parts.
                    this.transform.GetComponent<UISprite>().spriteName = "M_back_off";
                    this.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = current[0] + "_" + current[1] +"_"+current[2]+ "_off_" +L_SideMenu.LanguageSet;
                    SelectedCheck = false;
                }
            }
     
            // This runs after the block above, so a header ends up on only if SelectedCheck was
            // already true and every SelectMeridians member is selected.
            if (TitleBtnCheck == true)
            {
                BtnReCheck();
            
                if (SelectedCheck)
                {
                    this.transform.GetComponent<UISprite>().spriteName = current[0] +"_"+current[1] + "_"+current[2]+ "_on";
                    this.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = current[0] + "_"+ current[1] + "_"+ current[2] + "_on_"+L_SideMenu.LanguageSet;
                }
                else if (!SelectedCheck)
                {           
                    // Unlike the ActiveMeridians branch, the header's off background is built from
                    // the parts plus "_off".
                    this.transform.GetComponent<UISprite>().spriteName = current[0]+ "_" + current[1] + "_" + current[2] + "_off";
                    this.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = current[0]+ "_" + current[1] + "_" + current[2] + "_off_"+L_SideMenu.LanguageSet;      
                }
            }
        }
            
                 
    }

    /// <summary>
    /// Flips this button between selected and unselected. It shows or hides ActiveMeridians,
    /// redraws, and then inverts SelectedCheck. TitleBtn and SelectAllBtn are not updated here;
    /// FindActiveMeridian does that.
    /// </summary>
    public void ActiveImageChange()
    {
        if (PC_UI == true)
        {
            if (!SelectedCheck)
            {
                ActiveMeridians.SetActive(true);
                this.transform.Find("On").gameObject.SetActive(true);
                this.transform.Find("Label").GetComponent<UILabel>().color = Color.white;

                // Both branches reload the label text in the current language from the label's
                // TitleLanguage component. A LanguageSet other than "eng", "kor" or "chn" leaves
                // the text as it was.
                if (L_SideMenu.LanguageSet == "eng")
                {
                    this.transform.Find("Label").GetComponent<UILabel>().text = this.transform.Find("Label").GetComponent<TitleLanguage>().Eng;
                    
                }
                else if (L_SideMenu.LanguageSet == "kor")
                {
                    this.transform.Find("Label").GetComponent<UILabel>().text = this.transform.Find("Label").GetComponent<TitleLanguage>().Kor;

                }
                else if (L_SideMenu.LanguageSet == "chn")
                {
                    this.transform.Find("Label").GetComponent<UILabel>().text = this.transform.Find("Label").GetComponent<TitleLanguage>().Chn;

                }

                SelectedCheck = true;
            }
            else if (SelectedCheck)
            {
                ActiveMeridians.SetActive(false);
                this.transform.Find("On").gameObject.SetActive(false);
                this.transform.Find("Label").GetComponent<UILabel>().color = Color.black;
                if (L_SideMenu.LanguageSet == "eng")
                {
                    this.transform.Find("Label").GetComponent<UILabel>().text = this.transform.Find("Label").GetComponent<TitleLanguage>().Eng;

                }
                else if (L_SideMenu.LanguageSet == "kor")
                {
                    this.transform.Find("Label").GetComponent<UILabel>().text = this.transform.Find("Label").GetComponent<TitleLanguage>().Kor;

                }
                else if (L_SideMenu.LanguageSet == "chn")
                {
                    this.transform.Find("Label").GetComponent<UILabel>().text = this.transform.Find("Label").GetComponent<TitleLanguage>().Chn;

                }
                SelectedCheck = false;
            }
        }
        else
        {
            // Sprite names are rebuilt from the first three '_' parts, as in OnEnable.
            var namebtn = (this.transform.Find("name").GetComponent<UISprite>().spriteName).Split('_');
            if (!SelectedCheck)
            {

                ActiveMeridians.SetActive(true);
                this.transform.gameObject.GetComponent<UISprite>().spriteName = namebtn[0] +"_"+namebtn[1]+ "_"+ namebtn[2] +"_on";
                this.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = namebtn[0] + "_" + namebtn[1] + "_"+ namebtn[2] + "_on_"+L_SideMenu.LanguageSet;
                
                SelectedCheck = true;
            }
            else if (SelectedCheck)
            {

                ActiveMeridians.SetActive(false);
                // The off state uses the shared "M_back_off" background.
                this.transform.GetComponent<UISprite>().spriteName = "M_back_off";
                this.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = namebtn[0] + "_"+ namebtn[1] + "_"+ namebtn[2] + "_off_"+L_SideMenu.LanguageSet;

                SelectedCheck = false;
            }
        }
        

    }
    /// <summary>
    /// Sets TitleBtn to selected only when every MultiTabMenu found under this button's parent is
    /// selected, then refreshes the select-all button. Example: siblings with states true, false,
    /// true stop at the second, switch TitleBtn off and return. All true falls through and switches
    /// it on.
    /// </summary>
    public void FindActiveMeridian()
    {
        if (PC_UI == true)
        {
            // The search starts at the parent, so it includes this button, and the parent too if
            // it carries a MultiTabMenu. This overload does not return components on inactive
            // objects.
            var SiblingBtns = this.transform.parent.GetComponentsInChildren<MultiTabMenu>();
            foreach (var SBtn in SiblingBtns)
            {
                if (!SBtn.SelectedCheck)
                {
                    TitleBtn.transform.Find("On").gameObject.SetActive(false);
                    TitleBtn.transform.Find("Label").GetComponent<UILabel>().color = Color.black;
                    if (L_SideMenu.LanguageSet == "eng")
                    {
                        TitleBtn.transform.Find("Label").GetComponent<UILabel>().text = TitleBtn.transform.Find("Label").GetComponent<TitleLanguage>().Eng;

                    }
                    else if (L_SideMenu.LanguageSet == "kor")
                    {
                        TitleBtn.transform.Find("Label").GetComponent<UILabel>().text = TitleBtn.transform.Find("Label").GetComponent<TitleLanguage>().Kor;

                    }
                    else if (L_SideMenu.LanguageSet == "chn")
                    {
                        TitleBtn.transform.Find("Label").GetComponent<UILabel>().text = TitleBtn.transform.Find("Label").GetComponent<TitleLanguage>().Chn;

                    }
                    // Only TitleBtn's flag and look change; its ActiveMeridians is not touched.
                    TitleBtn.GetComponent<MultiTabMenu>().SelectedCheck = false;
                    // AllBtnCheck runs on this instance, so in sprite mode this button's own
                    // MeridianGroups and SelectAllBtn must be assigned.
                    AllBtnCheck();
                    return;
                }
            }

            TitleBtn.transform.Find("On").gameObject.SetActive(true);
            TitleBtn.transform.Find("Label").gameObject.GetComponent<UILabel>().color = Color.white;
            if (L_SideMenu.LanguageSet == "eng")
            {
                TitleBtn.transform.Find("Label").GetComponent<UILabel>().text = TitleBtn.transform.Find("Label").GetComponent<TitleLanguage>().Eng;

            }
            else if (L_SideMenu.LanguageSet == "kor")
            {
                TitleBtn.transform.Find("Label").GetComponent<UILabel>().text = TitleBtn.transform.Find("Label").GetComponent<TitleLanguage>().Kor;

            }
            else if (L_SideMenu.LanguageSet == "chn")
            {
                TitleBtn.transform.Find("Label").GetComponent<UILabel>().text = TitleBtn.transform.Find("Label").GetComponent<TitleLanguage>().Chn;

            }
            TitleBtn.GetComponent<MultiTabMenu>().SelectedCheck = true;
            AllBtnCheck();
        }
        else
        {
            // Title sprite names keep the first three parts of TitleBtn's "name" sprite.
            var TitleNameBtn = (TitleBtn.transform.Find("name").GetComponent<UISprite>().spriteName).Split('_');
            var SiblingBtns = this.transform.parent.GetComponentsInChildren<MultiTabMenu>();
            foreach (var SBtn in SiblingBtns)
            {
                if (!SBtn.SelectedCheck)
                {
                    TitleBtn.GetComponent<UISprite>().spriteName = "M_back_off";
                    TitleBtn.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = TitleNameBtn[0] +"_"+ TitleNameBtn[1] +"_"+TitleNameBtn[2]+ "_off_" + L_SideMenu.LanguageSet;


                    TitleBtn.GetComponent<MultiTabMenu>().SelectedCheck = false;
                    AllBtnCheck();
                    return;
                }
            }

            TitleBtn.GetComponent<UISprite>().spriteName = TitleNameBtn[0] + "_" + TitleNameBtn[1] +"_"+TitleNameBtn[2]+ "_on";
            TitleBtn.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = TitleNameBtn[0] + "_" +TitleNameBtn[1]+"_"+ TitleNameBtn[2]+ "_on_" + L_SideMenu.LanguageSet;

           


            TitleBtn.GetComponent<MultiTabMenu>().SelectedCheck = true;
            AllBtnCheck();
        }
     

    }

    /// <summary>
    /// Sets SelectAllBtn on only when every MeridianGroups entry is selected. The first unselected
    /// entry switches it off and returns early. In PC mode it does nothing.
    /// </summary>
    public void AllBtnCheck()
    {
        if (PC_UI == true)
        {

        }
        else
        {
            foreach (var MG in MeridianGroups)
            {
                if (!MG.GetComponent<MultiTabMenu>().SelectedCheck)
                {
                    SelectAllBtn.GetComponent<UISprite>().spriteName = "selectback_off";
                    SelectAllBtn.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = "selectall_off";
                    SelectAllBtn.gameObject.GetComponent<MultiTabMenu>().SelectedCheck = false;
                    return;
                }
            }

            SelectAllBtn.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = "selectall_on";
            SelectAllBtn.GetComponent<UISprite>().spriteName = "selectback_on";

            SelectAllBtn.gameObject.GetComponent<MultiTabMenu>().SelectedCheck = true;
        }
        
    }

    /// <summary>
    /// Clears SelectedCheck if any SelectMeridians member is unselected. It never sets it to true,
    /// so the result is the previous value combined with "all members selected". Example: previous
    /// true with members true, true stays true; members true, false give false. An empty array
    /// leaves it unchanged.
    /// </summary>
    public void BtnReCheck()
    {
        foreach (var SM in SelectMeridians)
        {
            if (!SM.GetComponent<MultiTabMenu>().SelectedCheck)
            {
                SelectedCheck = false;
            }
        }
    }

    
    /// <summary>
    /// Switches on every active object tagged "MultiBtn", giving each on sprites, SelectedCheck
    /// true and a shown ActiveMeridians. It then draws this button as select-all on. It does not
    /// update TitleBtn or any header that lacks the tag.
    /// </summary>
    public void SelectAll()
    {
        // FindGameObjectsWithTag returns only active objects, so buttons in inactive panels are
        // left unchanged. Each tagged object needs a "name" child and a MultiTabMenu.
        GameObject[] MultiBtnAll = GameObject.FindGameObjectsWithTag("MultiBtn");

        foreach (var MBtn in MultiBtnAll)
        {
            var img = (MBtn.transform.Find("name").GetComponent<UISprite>().spriteName).Split('_');
            MBtn.GetComponent<UISprite>().spriteName = img[0] + "_" + img[1] + "_" + img[2]+"_on";

            MBtn.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = img[0] + "_" + img[1] + "_" + img[2]+ "_on_"+L_SideMenu.LanguageSet;

            SelectedCheck = true;
            MBtn.GetComponent<MultiTabMenu>().SelectedCheck = true;
           
            if (MBtn.GetComponent<MultiTabMenu>().ActiveMeridians)
                MBtn.GetComponent<MultiTabMenu>().ActiveMeridians.SetActive(true);
            
        }

        // This instance's own sprites are set to the select-all pair, so it is expected to be the
        // select-all button.
        this.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = "selectall_on";

        this.transform.GetComponent<UISprite>().spriteName = "selectback_on";
        SelectedCheck = true;
    }



    /// <summary>
    /// Header toggle that flips this button and forces every SelectMeridians member, including its
    /// ActiveMeridians, to the same new state. It then recomputes SelectAllBtn. Members' earlier
    /// states are overwritten rather than toggled.
    /// </summary>
    public void SelectMeridiansBtn()
    {
        if (PC_UI == true)
        {
            if (!SelectedCheck)
            {
                this.transform.Find("On").gameObject.SetActive(true);
                this.transform.Find("Label").GetComponent<UILabel>().color = Color.white;

                if (L_SideMenu.LanguageSet == "eng")
                {
                    this.transform.Find("Label").GetComponent<UILabel>().text = this.transform.Find("Label").GetComponent<TitleLanguage>().Eng;

                }
                else if (L_SideMenu.LanguageSet == "kor")
                {
                    this.transform.Find("Label").GetComponent<UILabel>().text = this.transform.Find("Label").GetComponent<TitleLanguage>().Kor;

                }
                else if (L_SideMenu.LanguageSet == "chn")
                {
                    this.transform.Find("Label").GetComponent<UILabel>().text = this.transform.Find("Label").GetComponent<TitleLanguage>().Chn;

                }
                SelectedCheck = true;
                // Each member needs an "On" child, a "Label" with UILabel and TitleLanguage, and a
                // MultiTabMenu.
                foreach (var SM in SelectMeridians)
                {
                    SM.transform.Find("On").gameObject.SetActive(true);
                    SM.transform.Find("Label").GetComponent<UILabel>().color = Color.white;
                    if (L_SideMenu.LanguageSet == "eng")
                    {
                        SM.transform.Find("Label").GetComponent<UILabel>().text = SM.transform.Find("Label").GetComponent<TitleLanguage>().Eng;

                    }
                    else if (L_SideMenu.LanguageSet == "kor")
                    {
                        SM.transform.Find("Label").GetComponent<UILabel>().text = SM.transform.Find("Label").GetComponent<TitleLanguage>().Kor;

                    }
                    else if (L_SideMenu.LanguageSet == "chn")
                    {
                        SM.transform.Find("Label").GetComponent<UILabel>().text = SM.transform.Find("Label").GetComponent<TitleLanguage>().Chn;

                    }
                    SM.GetComponent<MultiTabMenu>().SelectedCheck = true;

                    if (SM.GetComponent<MultiTabMenu>().ActiveMeridians)
                        SM.GetComponent<MultiTabMenu>().ActiveMeridians.SetActive(true);
                }
            }
            else if (SelectedCheck)
            {
                this.transform.Find("On").gameObject.SetActive(false);
                this.transform.Find("Label").GetComponent<UILabel>().color = Color.black;
                if (L_SideMenu.LanguageSet == "eng")
                {
                    this.transform.Find("Label").GetComponent<UILabel>().text = this.transform.Find("Label").GetComponent<TitleLanguage>().Eng;

                }
                else if (L_SideMenu.LanguageSet == "kor")
                {
                    this.transform.Find("Label").GetComponent<UILabel>().text = this.transform.Find("Label").GetComponent<TitleLanguage>().Kor;

                }
                else if (L_SideMenu.LanguageSet == "chn")
                {
                    this.transform.Find("Label").GetComponent<UILabel>().text = this.transform.Find("Label").GetComponent<TitleLanguage>().Chn;

                }
                SelectedCheck = false;

                foreach (var SM in SelectMeridians)
                {
                    SM.transform.Find("On").gameObject.SetActive(false);
                    SM.transform.Find("Label").GetComponent<UILabel>().color = Color.black;
                    if (L_SideMenu.LanguageSet == "eng")
                    {
                        SM.transform.Find("Label").GetComponent<UILabel>().text = SM.transform.Find("Label").GetComponent<TitleLanguage>().Eng;

                    }
                    else if (L_SideMenu.LanguageSet == "kor")
                    {
                        SM.transform.Find("Label").GetComponent<UILabel>().text = SM.transform.Find("Label").GetComponent<TitleLanguage>().Kor;

                    }
                    else if (L_SideMenu.LanguageSet == "chn")
                    {
                        SM.transform.Find("Label").GetComponent<UILabel>().text = SM.transform.Find("Label").GetComponent<TitleLanguage>().Chn;

                    }
                    SM.GetComponent<MultiTabMenu>().SelectedCheck = false;
                    if (SM.GetComponent<MultiTabMenu>().ActiveMeridians)
                        SM.GetComponent<MultiTabMenu>().ActiveMeridians.SetActive(false);
                }
            }
            // This has no effect in PC mode because AllBtnCheck's PC branch is empty.
            AllBtnCheck();
        }
        else
        {
            // The header's own name sprite supplies the first three parts for both of its states.
            var current = (this.transform.Find("name").GetComponent<UISprite>().spriteName).Split('_');

            if (!SelectedCheck)
            {


                this.transform.GetComponent<UISprite>().spriteName = current[0] +"_"+current[1]+"_"+current[2]+ "_on";
                this.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = current[0] + "_"+current[1] + "_"+current[2] + "_on_"+L_SideMenu.LanguageSet;
                SelectedCheck = true;
                foreach (var SM in SelectMeridians)
                {
                    // Each member keeps the first three parts of its own name sprite.
                    var img = (SM.transform.Find("name").GetComponent<UISprite>().spriteName).Split('_');
                    SM.GetComponent<UISprite>().spriteName = img[0] + "_" + img[1] +"_"+img[2]+ "_on";
                    SM.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = img[0] + "_" + img[1] +"_"+ img[2] + "_on_" + L_SideMenu.LanguageSet;
                    SM.GetComponent<MultiTabMenu>().SelectedCheck = true;

                    if (SM.GetComponent<MultiTabMenu>().ActiveMeridians)
                        SM.GetComponent<MultiTabMenu>().ActiveMeridians.SetActive(true);
                }
            }
            else if (SelectedCheck)
            {
                // The off state uses the shared "M_back_off" background for the header and every
                // member.
                this.transform.GetComponent<UISprite>().spriteName = "M_back_off";
                this.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = current[0] + "_" +current[1] +"_"+ current[2] + "_off_"+L_SideMenu.LanguageSet;
                SelectedCheck = false;


                foreach (var SM in SelectMeridians)
                {
                    var img = (SM.transform.Find("name").GetComponent<UISprite>().spriteName).Split('_');
                    SM.GetComponent<UISprite>().spriteName = "M_back_off";
                    SM.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = img[0] + "_" + img[1] +"_"+ img[2] + "_off_" + L_SideMenu.LanguageSet;
                    SM.GetComponent<MultiTabMenu>().SelectedCheck = false;

                    if (SM.GetComponent<MultiTabMenu>().ActiveMeridians)
                        SM.GetComponent<MultiTabMenu>().ActiveMeridians.SetActive(false);
                }
            }
            // Recomputes SelectAllBtn after all members have been rewritten, so it sees their
            // final states.
            AllBtnCheck();
        }


           
    }

    /// <summary>
    /// Switches off every active "MultiBtn"-tagged object and hides its ActiveMeridians, then
    /// resets SelectAllBtn to off. Like SelectAll it uses only the sprite look, and it needs
    /// SelectAllBtn assigned.
    /// </summary>
    public void ClearAll()
    {
        GameObject[] MultiBtnAll = GameObject.FindGameObjectsWithTag("MultiBtn");

        foreach (var MBtn in MultiBtnAll)
        {
            var img = (MBtn.transform.Find("name").GetComponent<UISprite>().spriteName).Split('_');

            MBtn.GetComponent<UISprite>().spriteName = "M_back_off";

            MBtn.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = img[0] + "_" + img[1] + "_" + img[2] + "_off_" + L_SideMenu.LanguageSet;

            SelectedCheck = true;
            // Each tagged button's flag is cleared directly so later AllBtnCheck and
            // FindActiveMeridian calls see it as unselected.
            MBtn.GetComponent<MultiTabMenu>().SelectedCheck = false;

            if (MBtn.GetComponent<MultiTabMenu>().ActiveMeridians)
                MBtn.GetComponent<MultiTabMenu>().ActiveMeridians.SetActive(false);

        }

        SelectAllBtn.transform.Find("name").gameObject.GetComponent<UISprite>().spriteName = "selectall_off";

        SelectAllBtn.GetComponent<UISprite>().spriteName = "selectback_off";
        SelectAllBtn.GetComponent<MultiTabMenu>().SelectedCheck = false;
    }

    /// <summary>
    /// Hides ArrowUp, and Subtitle when one is assigned; TabDown reverses this. ArrowUp must be
    /// assigned.
    /// </summary>
    public void TabUp()
    {
        ArrowUp.SetActive(false);
        if (Subtitle)
        {
            Subtitle.SetActive(false);
        }          
    }
    public void TabDown()
    {
        ArrowUp.SetActive(true);
        if (Subtitle)
        {
            Subtitle.SetActive(true);
        }
    }

    /// <summary>
    /// Flips this object between 180 and 0 degrees about the Z axis on alternate calls, using down
    /// to remember which. The rotation is set absolutely, so any other rotation is replaced.
    /// </summary>
    public void TapDownPC()
    {
        if (down == false)
        {
            this.transform.rotation = Quaternion.Euler(new Vector3(0,0,180));
            down = true;
        }
        else if (down == true)
        {
            this.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            down = false;
        }
    }
}
