/*
 * Turns a chat input line into a posted chat label, replacing each six-character emoticon token
 * [eNNN] with three spaces and recording where a sprite should sit over the gap. OnSubmit clears
 * the shared lists and runs the layout pass, forward or backward when bInverse is set. It then
 * creates a label with the rewritten text, and _setEmotion adds one sprite per recorded position.
 * Widths come from NGUIText.CalculatePrintedSize, so OnSubmit loads the input label's settings
 * into NGUIText before the pass.
 */
using UnityEngine;
using System.Collections.Generic;
public class CalculateTextLength : MonoBehaviour
{
	public UIInput m_chatInput;
	public GameObject SpriteInstance;
	public GameObject LabelInstance;
	public UIGrid Grid;
	public GameObject m_InputLabel ;
	private List<string> lineList = new List<string>();
	/// <summary>
	/// Each entry holds the sprite's x offset in x, its line number in y and the parsed emoticon
	/// number in z.
	/// </summary>
	private List<Vector3> eList = new List<Vector3>();
	private Dictionary<int, bool> expInLine = new Dictionary<int, bool>();
	/// <summary>
	/// Wrap width in pixels; around emoticons, widths within 30 of it are handled specially.
	/// </summary>
	public int BASELINEWIDTH = 600;
	/// <summary>
	/// Three spaces take the place of each six-character token, leaving room for the sprite.
	/// </summary>
	private string space = "   ";
	/// <summary>
	/// Subtracted from every x, so each sprite sits 30 pixels right of the measured width.
	/// </summary>
	private float m_offsetX = -30;
	private int _count;

	protected void CalculateExpressionPos(ref string text, bool bInverseLabel){
		if (bInverseLabel) {
			_calculateInverse(ref text);
			return;
		}


		// Sizes are measured at the input label's default font size, and _setEmotion uses the same
		// value as the line height.
		NGUIText.finalSize = m_chatInput.label.defaultFontSize ;
		
		lineList.Clear();
		//所制作的标签行数（从0开始）
		int lineNumber = 0;
		//当前字符的width
		int sumLength = 0;
		//换行index
		int lineStartIndex = 0;
		string currentStr = string.Empty;
		for(int i = 0, length = text.Length; i < length;++i)
		{
			//[e000]
			if(text[i] == '[' && i + 5 < length && text[i + 1] == 'e' && text[i + 5] == ']')
			{
				string emotionIndexStr = text.Substring(i+2, 3);
				int emotionIndex = 0;
				Vector3 ePos = Vector3.zero;
				// Only tokens whose three characters parse as an integer are replaced; others stay
				// as plain text.
				if(int.TryParse(emotionIndexStr, out emotionIndex))
				{
					float emotionXPos = 0;
					
					// Replacing six characters with three shortens the text, so length is
					// refreshed to keep the loop bound right; the spaces start at i, so the
					// characters after them are visited next.
					text = text.Remove(i, 6);
					text = text.Insert(i, space);
					length = text.Length;
					// Width of the current line up to the token, not counting it.
					sumLength = Mathf.RoundToInt(NGUIText.CalculatePrintedSize(text.Substring(lineStartIndex, i - lineStartIndex), BASELINEWIDTH + 30).x);
					
					// Past 570 the line is closed through the first space. Widths 571 to 585 or
					// 600 and above put the sprite at the start of the next line at x 30; widths
					// 586 to 599 keep it at the end of this line, so a width of 590 gives x 620,
					// and the next line starts after the spaces.
					if (sumLength > BASELINEWIDTH - 30) {
						currentStr = text.Substring (lineStartIndex, i - lineStartIndex + 1);
						lineList.Add(currentStr);
						if (sumLength <= BASELINEWIDTH - 15 || sumLength >= BASELINEWIDTH){
							emotionXPos = 0;
							lineNumber ++;
							lineStartIndex = i;
							
							ePos.x = emotionXPos - m_offsetX;
							ePos.y = lineNumber;
							ePos.z = emotionIndex;
						} else {
							emotionXPos = sumLength;
							lineStartIndex = i + space.Length;
							
							ePos.x = emotionXPos - m_offsetX;
							ePos.y = lineNumber;
							ePos.z = emotionIndex;
							
							lineNumber ++;
						}
					}else{
						emotionXPos = sumLength;
						
						ePos.x = emotionXPos - m_offsetX;
						ePos.y = lineNumber;
						ePos.z = emotionIndex;
					}
					
				}
				
				// A token that parses to 0 still becomes spaces but gets no sprite.
				if(emotionIndex != 0)
					eList.Add(ePos);
				if(!expInLine.ContainsKey(lineNumber))
				{
					expInLine.Add(lineNumber, true);
				}
			}else
			{
				if(i - lineStartIndex < 0)
					continue;

				// Width from line start through i; above 600, the line is closed including i and
				// the next one starts at i + 1.
				float currentStrLength = Mathf.RoundToInt(NGUIText.CalculatePrintedSize(text.Substring(lineStartIndex, i - lineStartIndex + 1), BASELINEWIDTH + 30).x);
				if(currentStrLength > BASELINEWIDTH)
				{
					currentStr = text.Substring(lineStartIndex, i - lineStartIndex+1);
					lineList.Add(currentStr);
					lineStartIndex = i + 1;
					lineNumber ++;
				}
				
				if(i == length - 1)
				{

					// If a cut just happened at the last character, lineStartIndex is past i and
					// no empty line is added; otherwise the remainder becomes the final line.
					if(i - lineStartIndex < 0)
						continue;
					currentStr = text.Substring(lineStartIndex, i - lineStartIndex + 1);
					lineList.Add(currentStr);
				}
			}
			
		}


	}
	


	public void OnSubmit(bool bInverse = false){

		// Loads the label's settings into NGUIText so measurements match how the posted label
		// draws.
		m_chatInput.label.UpdateNGUIText();
		lineList.Clear();
		eList.Clear();
		expInLine.Clear();
		string s = m_chatInput.value;
		CalculateExpressionPos(ref s, bInverse);
		
		// _count gives each posted label its own Chat_ name.
		_count ++;
		GameObject _InputLabel = Instantiate(LabelInstance) as GameObject ;
		_InputLabel.transform.parent = Grid.gameObject.transform ;
		_InputLabel.transform.localPosition =  Vector3.zero ;
		_InputLabel.transform.localScale = Vector3.one;
		_InputLabel.name = "Chat_" + _count;
		_InputLabel.GetComponent<UILabel>().text = s;
		_InputLabel.SetActive(true);
		_setEmotion(_InputLabel);
		m_chatInput.value = string.Empty;
		Grid.Reposition();
		
	}


	private void _setEmotion(GameObject targetLabel){
		int count = 0;
		foreach(Vector3 v in eList)
		{
			count ++;
			GameObject sp = GameObject.Instantiate(SpriteInstance) as GameObject;
			sp.transform.parent = targetLabel.transform;
			sp.transform.localScale = Vector3.one;
			// y drops one font size per line number; sprites are named 1, 2, and so on in list
			// order.
			sp.transform.localPosition = new Vector3(v.x, -v.y * NGUIText.finalSize, 0);
			sp.name = count.ToString();
			sp.SetActive(true);
		}
	}

	/// <summary>
	/// The same pass run from the end of the text, matching ']' at i with 'e' at i - 4 and '[' at i
	/// - 5. Walking backwards, shortening the text only moves characters already visited, so lower
	/// indices stay valid.
	/// </summary>
	private void _calculateInverse(ref string text){

		NGUIText.finalSize = m_chatInput.label.defaultFontSize ;
		
		lineList.Clear();
		//所制作的标签行数（从0开始）
		int lineNumber = 0;
		//当前字符的width
		int sumLength = 0;
		//换行index
		int lineStartIndex = 0;
		string currentStr = string.Empty;
		int length = text.Length;
		for(int i = length - 1; i > -1;--i)
		{
			//[e000]
			if(text[i] == ']' && i - 5 > -1 && text[i - 4] == 'e' && text[i - 5] == '[')
			{
				string emotionIndexStr = text.Substring(i - 3, 3);
				int emotionIndex = 0;
				Vector3 ePos = Vector3.zero;
				if(int.TryParse(emotionIndexStr, out emotionIndex))
				{
					float emotionXPos = 0;
					
					text = text.Remove(i - 5, 6);
					text = text.Insert(i - 5, space);
					length = text.Length;
					// Measurement runs from the token start to the end of the text, and the sprite
					// x is the negated width, counting leftwards.
					lineStartIndex = i - 5;
					sumLength = Mathf.RoundToInt(NGUIText.CalculatePrintedSize(text.Substring(lineStartIndex), BASELINEWIDTH + 30).x);
					
					if (sumLength > BASELINEWIDTH - 30) {
						currentStr = text.Substring (lineStartIndex);
						lineList.Add(currentStr);
						if (sumLength <= BASELINEWIDTH - 15 || sumLength >= BASELINEWIDTH){
							emotionXPos = i - 5;
							lineNumber ++;
							lineStartIndex = i - 5;
							
							ePos.x = emotionXPos - m_offsetX;
							ePos.y = lineNumber;
							ePos.z = emotionIndex;
						} else {
							emotionXPos = -sumLength;
							lineStartIndex = i - space.Length;
							
							ePos.x = emotionXPos - m_offsetX;
							ePos.y = lineNumber;
							ePos.z = emotionIndex;
							
							lineNumber ++;
						}
					}else{
						emotionXPos = -sumLength;
						
						ePos.x = emotionXPos - m_offsetX;
						ePos.y = lineNumber;
						ePos.z = emotionIndex;
					}
					
				}
				
				if(emotionIndex != 0)
					eList.Add(ePos);
				if(!expInLine.ContainsKey(lineNumber))
				{
					expInLine.Add(lineNumber, true);
				}
			}else
			{
				// Plain characters are measured only once i is at or below lineStartIndex; before
				// any token, lineStartIndex is 0, so only i = 0 is measured.
				if(i - lineStartIndex > 0)
					continue;
				
				float currentStrLength = Mathf.RoundToInt(NGUIText.CalculatePrintedSize(text.Substring(lineStartIndex), BASELINEWIDTH + 30).x);
				if(currentStrLength > BASELINEWIDTH)
				{
					currentStr = text.Substring(lineStartIndex);
					lineList.Add(currentStr);
					lineStartIndex = i - 1;
					lineNumber ++;
				}
				
				// At index 0, the text from lineStartIndex to the end is added as the last line.
				if(i == 0)
				{
					
					if(lineStartIndex < 0)
						continue;
					currentStr = text.Substring(lineStartIndex);
					lineList.Add(currentStr);
				}
			}
			
		}


	}
}
