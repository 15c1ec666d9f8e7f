/*
 * Backs a titled text field. Awake binds the "Title" label and "Input" field children, and Title
 * and Text read and write them directly.
 */
using UnityEngine;

public class OUIText : MonoBehaviour
{
	public string Title 		{ get{ return mUILabel.text; } 		set { mUILabel.text = value; } }
	public string Text 			{ get{ return mUIInput.value; } 	set { mUIInput.value = value; } }
	private UILabel mUILabel;
	private UIInput mUIInput;
	
    private void Awake()
	{
        mUILabel = transform.Find("Title").GetComponent<UILabel>();
        mUIInput = transform.Find("Input").GetComponent<UIInput>();
    }
	
	private void Start()
	{
		
	}
	
	private void Update()
	{
		
	}
}
