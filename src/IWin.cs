using System;

/// <summary>
/// The win popup; the callback runs once the popup has closed.
/// </summary>
public interface IWin
{
    void ShowPopup(Action callback);
}
