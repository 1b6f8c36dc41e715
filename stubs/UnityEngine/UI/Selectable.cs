// Stand-in for UnityEngine.UI's Selectable, Button, Toggle, Slider, InputField and Dropdown (the engine is not rebuilt): they keep their values and fire their events; pointer handlers are called by the host.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        protected enum SelectionState { Normal, Disabled }

        [SerializeField] bool m_Interactable = true;
        public Graphic targetGraphic;

        // Setting it, and enabling, go through DoStateTransition, as Unity's state update does.
        public bool interactable
        {
            get { return m_Interactable; }
            set
            {
                if (m_Interactable == value) return;
                m_Interactable = value;
                DoStateTransition(value ? SelectionState.Normal : SelectionState.Disabled, false);
            }
        }

        /// <summary>
        /// Only this component's own flag is read here; Unity also returns false when a parent
        /// CanvasGroup blocks interaction.
        /// </summary>
        public virtual bool IsInteractable() { return m_Interactable; }
        protected override void Awake() { if (targetGraphic == null) targetGraphic = GetComponent<Graphic>(); }
        protected override void OnEnable() { DoStateTransition(IsInteractable() ? SelectionState.Normal : SelectionState.Disabled, true); }
        /// <summary>
        /// Empty here, so no colour tint, sprite swap or animation reaches targetGraphic, unlike
        /// Unity, whose default transition tints it.
        /// </summary>
        protected virtual void DoStateTransition(SelectionState state, bool instant) { }
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable()) onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool m_IsOn;

        public bool isOn { get { return m_IsOn; } set { if (m_IsOn == value) return; m_IsOn = value; onValueChanged.Invoke(value); } }
        public virtual void OnPointerClick(PointerEventData eventData) { if (IsActive() && IsInteractable()) isOn = !isOn; }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        float m_Min, m_Max = 1f, m_Value;
        bool m_Whole;

        // A change of a bound or of wholeNumbers clamps (and rounds) the value again, firing onValueChanged if it moves.
        public float minValue { get { return m_Min; } set { if (m_Min == value) return; m_Min = value; Set(m_Value); } }
        public float maxValue { get { return m_Max; } set { if (m_Max == value) return; m_Max = value; Set(m_Value); } }
        public bool wholeNumbers { get { return m_Whole; } set { if (m_Whole == value) return; m_Whole = value; Set(m_Value); } }
        public float value { get { return m_Value; } set { Set(value); } }

        void Set(float v)
        {
            v = Mathf.Clamp(v, m_Min, m_Max);
            if (m_Whole) v = Mathf.Round(v);
            if (m_Value == v) return;
            m_Value = v;
            onValueChanged.Invoke(v);
        }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        string m_Text = "";

        /// <summary>
        /// No character limit, content type or validation is applied to the new text here, unlike
        /// Unity's InputField.
        /// </summary>
        public string text { get { return m_Text; } set { value = value ?? ""; if (m_Text == value) return; m_Text = value; onValueChanged.Invoke(value); } }
    }

    public class Dropdown : Selectable
    {
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        public DropdownEvent onValueChanged = new DropdownEvent();
        int m_Value;

        /// <summary>
        /// Any int is kept here, with no clamping to the options and no caption refresh, unlike
        /// Unity's Dropdown.
        /// </summary>
        public int value { get { return m_Value; } set { if (m_Value == value) return; m_Value = value; onValueChanged.Invoke(value); } }
    }
}
