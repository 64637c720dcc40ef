/*
 * Pages a multi-language tutorial. The children of the first child of this object are counted as
 * pages, and pages are shown and hidden as children of the selected language child. Start counts
 * the pages. Each page change then hides the old page and shows the new one, updates the "Page x
 * of n" label, and pushes the 1-based page number to MainScript and PlayActions. It also shows the
 * play button when that page's flag is set and toggles explanation panels tied to specific page
 * indices. Changing language keeps the page index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialTextChange : MonoBehaviour
{
    public GameObject MainScriptHolder;
    public GameObject Content;
    public GameObject PageOfPage;
    public GameObject PlayActionButton;
    public List<bool> PagesWithPlayAction;
    public List<string> Languages;
    public GameObject PlayActionScript;

    public GameObject ProcessDataExplanation;

    public GameObject SwitchingModePanel;
    public GameObject ModeSingle;
    public GameObject ModeTwo;
    public GameObject ModeWindowed;

    public GameObject TimerModesPanel;
    public GameObject TOn;
    public GameObject TOff;
    public GameObject TOnAndTOff;
    public GameObject LeadingEdge;
    public GameObject TrailingEdge;

    public GameObject TeachModesPanel;
    public GameObject SinglePointSingleValue;
    public GameObject SinglePointTwoValue;
    public GameObject WindowSingleValue;
    public GameObject TwoPointTwoValue;

    /// <summary>
    /// SelectedLanguage is a child index of this object; ActualPage is 0-based.
    /// </summary>
    int SelectedLanguage = 0;
    int NumberOfPages = 0;
    int ActualPage = 0;

    // Use this for initialization
    void Start()
    {
        // Pages are counted from child 0 only, so every language group needs at least this many
        // pages for navigation and ChangeLanguage to find one at ActualPage.
        foreach (Transform child in this.transform.GetChild(0))
        {
            NumberOfPages++;
        }

        UpdatePageOfPage();
        PlayActionHideShow();
        SpecialsHideShow();
    }

    void UpdatePageOfPage()
    {
        // The label is 1-based, so index 0 shows as "Page 1".
        PageOfPage.GetComponent<Text>().text = "Page " + (ActualPage + 1) + " of " + NumberOfPages;

        MainScriptHolder.GetComponent<MainScript>().TutorialTextActualPage = ActualPage + 1;
        PlayActionScript.GetComponent<PlayActions>().TutorialPageNumber = ActualPage + 1;
    }

    void PlayActionHideShow()
    {
        // Needs an entry for every page index; a shorter list throws here.
        if (PagesWithPlayAction[ActualPage] == true)
        {
            PlayActionButton.SetActive(true);
        }
        else
        {
            PlayActionButton.SetActive(false);
        }
    }

    /// <summary>
    /// Indices are 0-based, so index 6 is labelled page 7. Each panel is switched on at the ends of
    /// its range and off on the neighbouring pages, so both forward and backward paging leave it
    /// correct.
    /// </summary>
    void SpecialsHideShow()
    {
        //ProcData Changes
        if (ActualPage == 6)
        {
            // ProcessDataExplanation is shown only at index 7 and hidden on either side of it.
            ProcessDataExplanation.SetActive(false);
        }
        if (ActualPage == 7)
        {
            ProcessDataExplanation.SetActive(true);
        }
        if (ActualPage == 8)
        {
            ProcessDataExplanation.SetActive(false);
        }
        //Switching Mode changes
        if (ActualPage == 16)
        {
            // The switching-mode panel covers indices 17 to 19. Index 18 can only be reached from
            // 17 or 19, which already activated the panel.
            SwitchingModePanel.SetActive(false);
        }
        if (ActualPage == 17)
        {
            ModeSingle.SetActive(true);
            ModeTwo.SetActive(false);
            ModeWindowed.SetActive(false);
            SwitchingModePanel.SetActive(true);
        }
        if (ActualPage == 18)
        {
            ModeSingle.SetActive(false);
            ModeTwo.SetActive(true);
            ModeWindowed.SetActive(false);
        }
        if (ActualPage == 19)
        {
            ModeSingle.SetActive(false);
            ModeTwo.SetActive(false);
            ModeWindowed.SetActive(true);
            SwitchingModePanel.SetActive(true);
        }
        if (ActualPage == 20)
        {
            SwitchingModePanel.SetActive(false);
        }
        //Timer Changes
        if (ActualPage == 25)
        {
            // The timer panel covers indices 26 to 30 and is hidden at 25 and 31.
            TimerModesPanel.SetActive(false);
        }
        if (ActualPage == 26)
        {
            TOn.SetActive(true);
            TOff.SetActive(false);
            TOnAndTOff.SetActive(false);
            LeadingEdge.SetActive(false);
            TrailingEdge.SetActive(false);
            TimerModesPanel.SetActive(true);
        }
        if (ActualPage == 27)
        {
            TOn.SetActive(false);
            TOff.SetActive(true);
            TOnAndTOff.SetActive(false);
            LeadingEdge.SetActive(false);
            TrailingEdge.SetActive(false);
        }
        if (ActualPage == 28)
        {
            TOn.SetActive(false);
            TOff.SetActive(false);
            TOnAndTOff.SetActive(true);
            LeadingEdge.SetActive(false);
            TrailingEdge.SetActive(false);
        }
        if (ActualPage == 29)
        {
            TOn.SetActive(false);
            TOff.SetActive(false);
            TOnAndTOff.SetActive(false);
            LeadingEdge.SetActive(true);
            TrailingEdge.SetActive(false);
        }
        if (ActualPage == 30)
        {
            TOn.SetActive(false);
            TOff.SetActive(false);
            TOnAndTOff.SetActive(false);
            LeadingEdge.SetActive(false);
            TrailingEdge.SetActive(true);
            TimerModesPanel.SetActive(true);
        }
        if (ActualPage == 31)
        {
            TimerModesPanel.SetActive(false);
        }
        //TeachModes Changes
        if (ActualPage  == 39)
        {
            // The teach-mode panel covers indices 40 to 43 and is hidden at 39 and 44.
            TeachModesPanel.SetActive(false);
        }
        if(ActualPage == 40)
        {
            SinglePointSingleValue.SetActive(true);
            SinglePointTwoValue.SetActive(false);
            WindowSingleValue.SetActive(false);
            TwoPointTwoValue.SetActive(false);
            TeachModesPanel.SetActive(true);
        }
        if (ActualPage == 41)
        {
            SinglePointSingleValue.SetActive(false);
            SinglePointTwoValue.SetActive(true);
            WindowSingleValue.SetActive(false);
            TwoPointTwoValue.SetActive(false);
        }
        if(ActualPage == 42)
        {
            SinglePointSingleValue.SetActive(false);
            SinglePointTwoValue.SetActive(false);
            WindowSingleValue.SetActive(true);
            TwoPointTwoValue.SetActive(false);
        }
        if(ActualPage == 43)
        {
            SinglePointSingleValue.SetActive(false);
            SinglePointTwoValue.SetActive(false);
            WindowSingleValue.SetActive(false);
            TwoPointTwoValue.SetActive(true);
            TeachModesPanel.SetActive(true);
        }
        if(ActualPage == 44)
        {
            TeachModesPanel.SetActive(false);
        }
    }

    public void NextPage()
    {
        // Stops at the last page. The current page is hidden before the index moves, so the old
        // index is used for deactivation.
        if (ActualPage < (NumberOfPages-1))
        {
            this.transform.GetChild(SelectedLanguage).GetChild(ActualPage).gameObject.SetActive(false);
            this.transform.GetChild(SelectedLanguage).GetChild(ActualPage + 1).gameObject.SetActive(true);
            ActualPage++;
            UpdatePageOfPage();
            PlayActionHideShow();
            SpecialsHideShow();
        }
    }

    public void PrevPage()
    {
        // Stops at the first page.
        if (ActualPage > 0)
        {
            this.transform.GetChild(SelectedLanguage).GetChild(ActualPage).gameObject.SetActive(false);
            this.transform.GetChild(SelectedLanguage).GetChild(ActualPage - 1).gameObject.SetActive(true);
            ActualPage--;
            UpdatePageOfPage();
            PlayActionHideShow();
            SpecialsHideShow();
        }
    }

    /// <summary>
    /// NewSelectedLanguage must be a valid child index. Label, play button and panels depend only
    /// on the page index, so they are not refreshed here.
    /// </summary>
    public void ChangeLanguage(int NewSelectedLanguage)
    {
        this.transform.GetChild(SelectedLanguage).GetChild(ActualPage).gameObject.SetActive(false);
        SelectedLanguage = NewSelectedLanguage;
        this.transform.GetChild(SelectedLanguage).GetChild(ActualPage).gameObject.SetActive(true);
    }
}
