using RedDotNetwork;
using SLua;
using Telnefen.Core.Asset;
using Telnefen.Core.Base;
using UnityEngine;

[CustomLuaClass]  
[RequireComponent(typeof(UnityEngine.UI.Text))]
[AddComponentMenu("UGUI/Effects/Typewriter Effect")]
public class TypewriterEffect : MonoBehaviour
{
    TText _mLabel;
    public int charsPerSecond = 15;
    string mFullText = "";
    string tempRichSymbol = "";
    int mCurrentOffset = 0;
    int mCutOffset = 0;
    bool mReset = true;
    float mNextChar = 0f;
    bool mActive = false;
    // Set by Finish: the rest of this run is typed fast and its onFinish has been sent.
    bool mFinished = false;
    int charsPerSecondFast = 100;
    
    public bool isActive
    {
        get
        {
            return mActive;
        }
    }
    
    public System.Action onFinish;

    public TText mLabel { 
        get
        {
            if (_mLabel == null)
            {
                _mLabel = GetComponent<TText>();
            }
            return _mLabel;
        }
    }
    public void OnDestroy()
    {
        onFinish = null;
    }
    /// <summary>
    /// Assign a new string to the full text.
    /// </summary>

    public void SetFullText(string _text)
    {
        mFullText =  _text;
    }
    public void SetFullTextWithTime(string _text, float time)
    {
        // Example: 30 characters over 2 seconds gives 15 per second.
        charsPerSecond = UnityEngine.Mathf.RoundToInt(_text.Length / time);
        SetFullText(_text);
    }
    /// <summary>
    /// Reset the typewriter to the start.
    /// </summary>

    public void ResetToBeginning()
    {
        // Ends a run still typing so its onFinish fires before the restart.
        Finish();
        mReset = true;
        mActive = true;
        mNextChar = 0f;
        mCurrentOffset = 0;
        mCutOffset = 0;
        Update();
    }

    /// <summary>
    /// Restart the typewriter effect, but keep the 'mFullText' unchanged.
    /// </summary>

    public void Restart()
    {
        if (null == mLabel)
        {
            return;
        }
        charsPerSecond = 15;
        mReset = true;
        mActive = true;
        mNextChar = 0f;
        mCurrentOffset = 0;
        mCutOffset = 0;
        Update();
    }

    /// <summary>
    /// Finish the typing sequence.
    /// </summary>

    public void Finish()
    {
        // A run counts as started only after Update has consumed mReset; finishing types the rest
        // of this run at charsPerSecondFast, and its end sends no second onFinish.
        if (mActive && !mReset && !mFinished)
        {
            mFinished = true;
            if (onFinish != null)
            {
                onFinish();
            }
        }
    }
    /// <summary>
    /// Moves index past one tag; an opening tag stores its closing tag, e.g. "&lt;color=red&gt;"
    /// gives "&lt;/color&gt;". A '&lt;' that no '&gt;' closes leaves index where it was.
    /// </summary>
    bool ParseSymbol(string text, ref int index)
    {
        int textLength = text.Length;
        // A '<' is treated as a tag only when at least four characters remain from index.
        if (index + 4 > textLength || text[index] != '<') return false;
        int start = index + 1;
        bool isBeginSymbol = text[start] != '/';
        if(!isBeginSymbol)
        {
            tempRichSymbol = "";
        }
        for (int i = index; i < textLength - 1;)
        {
            ++index;
            if (isBeginSymbol && string.IsNullOrEmpty(tempRichSymbol))
            {
                if (text[index] == '=' || text[index] == '>')
                {
                    tempRichSymbol = text.Substring(start, index - start);
                    tempRichSymbol = string.Format("</{0}>", tempRichSymbol);
                }

            }
            if (text[index] == '>')
            {
                ++index;
                index = Mathf.Min(index, textLength);
                return true;
            }
            ++i;
        }
        index = start - 1;
        return false;
    }

    void OnEnable()
    {
        // The counters themselves are cleared on the next Update.
        mReset = true;
        mActive = true;
    }

    void OnDisable()
    {
        
    }

    void Start()
    {
        
    }

    void Update()
    {
        if (!mActive)
        {
            return;
        }
        if(mReset)
        {
            mCurrentOffset = 0;
            mCutOffset = 0;
            tempRichSymbol = "";
            mNextChar = 0f;
            mReset = false;
            mFinished = false;
        }
        // With empty text the effect stays active, so typing starts once text is set.
        if(string.IsNullOrEmpty(mFullText))
        {
            return;
        }
       
        while (mCurrentOffset < mFullText.Length && mNextChar <= Time.unscaledTime)
        {
            // Kept at least 1 so the delay stays finite.
            charsPerSecond = Mathf.Max(1, charsPerSecond);
            if (mLabel.supportRichText)
            {
                while (ParseSymbol(mFullText, ref mCurrentOffset)) ;
            }
           
            ++mCurrentOffset;
            if (mCurrentOffset > mFullText.Length)
            {
                break;
            }
            float delay = 1f / (mFinished ? charsPerSecondFast : charsPerSecond);
            // Later characters add to the previous time, so after a slow frame several characters
            // are typed in one Update.
            if (mNextChar == 0f)
            {
                mNextChar = Time.unscaledTime + delay;
            }
            else
            {
                mNextChar += delay;
            }

            // The stored closing tag keeps a half-typed span valid, e.g. "<b>Hel</b>".
            mLabel.text = mFullText.Substring(mCutOffset, mCurrentOffset - mCutOffset) + tempRichSymbol;

        }
        if (mCurrentOffset >= mFullText.Length)
        {
            mActive = false;
            if (onFinish != null && !mFinished)
            {
                onFinish();
            }
        }
    }
}
