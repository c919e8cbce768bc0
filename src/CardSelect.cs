/*
 * Raises and lowers a card's RectTransform on its anchored Y with short DOTween tweens to show
 * press and selection. Init stores the option and clears the captured rest position. The next
 * tween-setting call records the current anchored position as the rest point that the select and
 * reset targets are measured from. Each public call first picks endValue through a SetTweenOn
 * method, then PlayTween animates toward it.
 */
using UnityEngine;
using DG.Tweening;

public class CardSelect : MonoBehaviour {
    private RectTransform rectTransform;

    [SerializeField]
    private float clickedOffset = -10f;

    [SerializeField]
    private float selectedOffset = 10f;

    private CardSelect.Option option;
    private bool isInitPos = false;
    private Vector3 initPosition = Vector3.zero;
    private float endValue = 0f;
    private bool isSelected = false;

    public class Option {
        public bool interactable = true;
    }

    /// <summary>
    /// Must run before OnPressed or OnReleased, because both read option. A null argument becomes a
    /// default Option, which has interactable true.
    /// </summary>
    public void Init(Option option = null) {
        this.option = option;
        if (null == option) {
            this.option = new Option();
        }

        if (null == rectTransform) {
            rectTransform = GetComponent<RectTransform>();
        }

        isInitPos = false;

        return;
    }

    /// <summary>
    /// 카드를 눌렀을 때.
    /// </summary>
	public void OnPressed() {
        if (false == option.interactable) {
            return;
        }

        SetTweenOnItemClick();
        PlayTween();
	}

    /// <summary>
    /// 카드를 눌렀다 뗐을 때.
    /// </summary>
	public void OnReleased() {
        if (false == option.interactable) {
            return;
        }

        // On release a selected card goes back to the raised height (rest y plus selectedOffset);
        // any other card goes to the rest y.
        if (isSelected) {
            SetTweenOnItemSelect();
        } else {
            SetTweenOnItemReset();
        }
        PlayTween();
	}

    public void SetSelected(bool bSelected) {
        // Only a real change of state picks a new target. If bSelected equals the current state,
        // endValue keeps the last target and the tween replays toward it.
        if (false == isSelected && bSelected == true) {
            SetTweenOnItemSelect();//선택.
        } else if (isSelected == true && false == bSelected) {
            SetTweenOnItemReset();//이전으로.
        }

        isSelected = bSelected;
        PlayTween();
    }

    public void ResetPosition() {
        SetInitPos();
        if (isInitPos) {
            // Places the card at the rest point at once, with no tween. If no rest point was
            // captured yet, the current position becomes it.
            rectTransform.anchoredPosition = initPosition;
        }
    }

    private void SetTweenOnItemClick() {
        SetInitPos();
        // The offset is added to the current y, not the rest y. With rest y 0 and the default
        // offsets, an unselected card goes to -10 on press, and a selected card goes from 10 to 0.
        endValue = rectTransform.anchoredPosition.y + clickedOffset;
    }

    private void SetTweenOnItemSelect() {
        SetInitPos();
        endValue = initPosition.y + selectedOffset;
    }

    private void SetTweenOnItemReset() {
        SetInitPos();
        endValue = initPosition.y;
    }

    private void PlayTween() {
        // Animates anchored y to endValue over 0.1 seconds with snapping on, so y moves in whole
        // values.
        rectTransform.DOAnchorPosY(endValue, 0.1f, true);
    }

    /// <summary>
    /// The rest position is captured once per Init, so later targets stay relative to it even while
    /// the card is moving.
    /// </summary>
    private void SetInitPos() {
        if (isInitPos) {
            return;
        }

        initPosition = rectTransform.anchoredPosition;
        isInitPos = true;
    }
}
