/*
 * Shows tutorial guide pages in a match: each child of goRoot holds a TutorialGuideStepUI that
 * loads its texts from TutorialGuidStringTBL, and TutorialGuideUI keeps only the child at
 * currentIndex visible. SetGuideActive picks a page from the game state and the attacking team,
 * then pauses the game. Close and OnClickClose hide the guide and resume play. Init builds
 * stepsUI, so it must run before the guide is shown.
 */
using UnityEngine;

// UI
public class TutorialGuideStepUI : MonoBehaviour
{
    [SerializeField] private Unit.UnitStringUI strings;

    private void Start()
    {
    }

    /// <summary>
    /// Rows are keyed one above the step, so step 0 reads row 1; a missing row leaves the texts
    /// unchanged.
    /// </summary>
    public void Apply(int step)
    {
        TutorialGuidStringData data = TutorialGuidStringTBL.GetData(step + 1);
        if (data != null)
        {
            SetString(data.strings);
        }
    }

    private void SetString(int[] desc)
    {
        for (int i = 0; i < desc.Length; ++i)
        {
            if(desc[i].Equals(string.Empty))
            {
                continue;
            }

            Unit.UnitStringUI.Set(strings, i, desc[i], new object[0]);
        }
    }
}

public class TutorialGuideUI : UIBase, Match.IGameStateUI
{
    [SerializeField] private GameObject goRoot;

    [SerializeField] private TutorialGuideStepUI[] stepsUI;

    public System.Action onClickTutorial;


    int currentIndex;

    private Match.GameInterface gameInterface
    {
        get
        {
            return Match.Instance.gameInterface;
        }
    }

    public override void Init()
    {
        currentIndex = 0;

        SetGuide();

        SetActive(false);
    }

    /// <summary>
    /// Showing reapplies currentIndex, so the page chosen last is the one that appears.
    /// </summary>
    public override void SetActive(bool value)
    {
        if(value)
        {
            Apply(currentIndex);
        }

        base.SetActive(value);
    }

    public override bool Shuts()
    {
        Close();

        return true;
    }

    public void Close()
    {
        SetActive(false);

        Match.Instance.gameInterface.OnPause(false);
    }

    private void SetGuide()
    {
        // One slot per child in hierarchy order; a child without the component leaves a null slot.
        stepsUI = new TutorialGuideStepUI[goRoot.transform.childCount];
        for (int i = 0; i < goRoot.transform.childCount; ++i)
        {
            Transform t = goRoot.transform.GetChild(i);
            if (null != t)
            {
                stepsUI[i] = t.GetComponent<TutorialGuideStepUI>();
                if (null != stepsUI[i])
                {
                    stepsUI[i].Apply(i);
                }
            }
        }
    }

    public void SetGuideActive()
    {
        Match.GameManager gameMgr = Match.Instance.gameMgr;

        bool pause = false;

        // Ready2Hit gives page 0 when my team attacks, else 2; Control gives 1 or 3. Other states
        // keep currentIndex, resume play and hide the guide.
        switch (gameMgr.GetGameState())
        {
            case Match.GameStateType.Ready2Hit:
                {
                    currentIndex = (gameMgr.attackTeam.isMyTeam) ? 0 : 2;
                    pause = true;
                }
                break;
            case Match.GameStateType.Control:
                {
                    currentIndex = (gameMgr.attackTeam.isMyTeam) ? 1 : 3;
                    pause = true;
                }
                break;
        }

        gameInterface.OnPause(pause);

        SetActive(pause);
    }

    /// <summary>
    /// An index outside stepsUI hides every step.
    /// </summary>
    public void Apply( int index)
    {
        currentIndex = index;
        base.SetActive(true);

        for (int i = 0; i < stepsUI.Length; ++i)
        {
            UIUtil.SetActive(stepsUI[i], i == index);
        }
    }

    public void OnClickClose()
    {
        SetActive(false);
        
        gameInterface.OnPause(false);

        if (onClickTutorial != null)
        {
            onClickTutorial();
        }
    }

    /// <summary>
    /// Hides the guide on Ready2Hit without resuming the game.
    /// </summary>
    public void OnEnter(Match.GameStateType state)
    {
        if(Match.GameStateType.Ready2Hit == state)
        {
            SetActive(false);
        }
    }

    public void OnUpdate(Match.GameStateType state)
    {

    }

    public void OnExit(Match.GameStateType state)
    {

    }
}
