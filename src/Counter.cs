/*
 * Counts calls up to a maximum and reports when that maximum is reached. With a maximum of 3,
 * CheckCounter returns false three times (0→1→2→3), then true on the fourth call, resetting to 0.
 */
using UnityEngine;

public class Counter : MonoBehaviour
{
    private int _maxCount;
    private int _currentCount;

    public Counter(int maxIterations)
    {
        _maxCount = maxIterations;
    }

    public bool CheckCounter()
    {
        if (IsCounterReached())
        {
            ResetCounter();
            return true;
        }
        else
        {
            IncrementCounter();
            return false;
        }
    }

    public bool IsCounterReached()
    {
        return _currentCount >= _maxCount;
    }
    public void ResetCounter()
    {
        _currentCount = 0;
    }
    public void IncrementCounter()
    {
        _currentCount++;
    }
    public int GetCurrentIndex()
    {
        return _currentCount;
    }
}
