/*
 * Letter slot for the word play game. Init shows the letter in the child TextMesh and keeps it for
 * GetText, which a dropped ColoredObject compares with its own letter. Solved stops the animator
 * and clears the rotation once a letter lands, and EnableAnimator starts it again.
 */
using UnityEngine;

public class ShadowObject : MonoBehaviour
{
    public ShadowObject next;

    Animator _anim;
    Collider2D _boxCollider;
    TextMesh _text;
    string _currentText;    
    void Awake()
    {
        _text = GetComponentInChildren<TextMesh>();
        _boxCollider = GetComponent<BoxCollider2D>();
        _anim = GetComponent<Animator>();
    }
	public void Init(string textAlphabet , Transform parent)
    {
        _text.text = textAlphabet;
        this.SetText(textAlphabet);
        transform.parent = parent;        
    }
    public void EnableAnimator()
    {
        _anim.enabled = true;
    }
    public void Solved()
    {        
        _anim.enabled = false;
        transform.rotation = Quaternion.identity;
    }
    void SetText(string text)
    {
        _currentText = text;        
    }
    public string GetText()
    {
        return this._currentText;
    }
}
