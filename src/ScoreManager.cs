/*
 * Holds a score and a damage total. Each setter works out the change and passes the previous value
 * and the difference to its delegate when one is attached. For example, changing Cnt from 10 to 15
 * calls OnScoreChange(10, 5).
 */
using UnityEngine;

public class ScoreManager : ALRORIOSingleton<ScoreManager>
{
    public delegate void ScoreHandle(float before, float added);

    public ScoreHandle OnScoreChange;
    public ScoreHandle OnDamagesChange;

    private float _cnt;
    private float _damages;

    /// <summary>
    /// Assigning the current value still calls the delegate, with an added value of 0.
    /// </summary>
    public float Cnt
    {
        get { return _cnt; }
        set
        {
            var prev = _cnt;
            var added = value - _cnt;
            _cnt = value;
            if (OnScoreChange != null)
                OnScoreChange(prev, added);
        }
    }

    public float Damages
    {
        get { return _damages; }
        set
        {
            var prev = _damages;
            var added = value - _damages;
            _damages = value;
            if (OnDamagesChange != null)
                OnDamagesChange(prev, added);
        }
    }

}
