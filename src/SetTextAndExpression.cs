/*
 * Replaces emoticon tags written as "[eNNN]" in an NGUI label's text with blank spaces and puts a
 * sprite over each blank. SetContent clears the shared lists, runs the forward measuring pass with
 * the inverse pass forced off, writes the rewritten text back, and creates one SpriteInstance per
 * recorded position. The measuring pass walks the text and uses NGUIText printed widths against
 * BASELINEWIDTH to track the wrapped line each tag falls on. It stores each tag as x offset, line
 * number and emoticon number. _setEmotion turns the line number into a y offset of one font size
 * per line.
 */
using UnityEngine;
using System.Collections.Generic;

public class SetTextAndExpression : MonoBehaviour {
	
	List<string> lineList= new List<string>();
	List<Vector3> eList= new List<Vector3>();
	Dictionary<int,bool> expInLine= new Dictionary<int, bool>();
	
	public GameObject SpriteInstance;
	UILabel _mLabel;
	int _count;
	
	public int BASELINEWIDTH=1200;
	
	/// <summary>
	/// Five spaces replace each six-character tag, leaving room for the sprite.
	/// </summary>
	private string space="     ";
	
	/// <summary>
	/// Subtracted from every x, so each sprite sits 30 units to the right of the measured width.
	/// </summary>
	float m_offsetX=-30;
	
	protected void CalculateExpressionPos(ref string text, bool bInverse)
	{
		if(bInverse)
		{
			_calculateInverse(ref text);
			return;
		}
		// CalculatePrintedSize relies on the state prepared by UpdateNGUIText in SetContent, so
		// this must run after that call.
		NGUIText.finalSize=_mLabel.defaultFontSize;
		lineList.Clear();
		int yIndex=0; 
		int width=0;
		int cacheStart= 0;
		string lineStr=string.Empty;
		for (int index = 0, length = text.Length; index < length; index++)
		{
			// A tag is '[', 'e', three characters and ']'; for example "[e012]" gives expId "012"
			// and val 12.
			if(text[index] == '['
			   && (index + 5) < length
			   && text[index+1] == 'e'
			   && text[index+5] == ']')
			{
				string expId = text.Substring(index+2, 3);
			
				int val=0;
				Vector3 cpos = Vector3.zero;
				if(int.TryParse(expId, out val))
				{
					float x=0;//start pos in line
					
					// Swapping six characters for five shortens the text by one, so length is
					// refreshed to keep the loop bound correct.
					text = text.Remove(index, 6);
					text=text.Insert(index, space);
					length=text.Length;
					width = Mathf.RoundToInt(NGUIText.CalculatePrintedSize(text.Substring(cacheStart, index - cacheStart),BASELINEWIDTH+30).x);
					// A width above BASELINEWIDTH-30 means the tag wraps. With the default 1200,
					// widths 1171 to 1185 or 1200 and up put the sprite at x 0 of a new line.
					// Widths 1186 to 1199 keep it at the end of the current line and start the
					// next line after the spaces.
					if(width>BASELINEWIDTH-30)
					{
						lineStr=text.Substring(cacheStart, index - cacheStart+1);
						lineList.Add(lineStr);
						if(width<=BASELINEWIDTH-15 || width>=BASELINEWIDTH)
						{
							x=0;
							yIndex++;
							cacheStart = index;
							cpos.x=x-m_offsetX;
							cpos.y=yIndex;
							cpos.z=val;
						}else
						{
							x=width;
							cacheStart = index+space.Length;
							cpos.x=x-m_offsetX;
							cpos.y=yIndex;
							cpos.z=val;
							yIndex++;
						}
					}else
					{
						x=width;
						cpos.x=x-m_offsetX;
						cpos.y=yIndex;
						cpos.z=val;
					}
				}
				// Digits that do not parse leave the tag text in place and add no sprite; "[e000]"
				// is blanked but gets no sprite, because val is 0.
				if(val!=0)
				{
					eList.Add(cpos);
				}
				if(!expInLine.ContainsKey(yIndex))
				{
					expInLine.Add(yIndex, true);
				}
			}
			else
			{
				if(index-cacheStart<0)
				{
					continue;
				}
				// Ordinary characters extend the current line; once its printed width passes
				// BASELINEWIDTH the line is closed and counting restarts after this character.
				float width1 = Mathf.RoundToInt(NGUIText.CalculatePrintedSize( text.Substring(cacheStart, index - cacheStart+1),BASELINEWIDTH+30).x);
				if(width1>BASELINEWIDTH)
				{
					lineStr=text.Substring(cacheStart, index - cacheStart+1);
					lineList.Add(lineStr);
					cacheStart = index+1;
					yIndex++;
				}
				// The last character adds whatever remains as the final line.
				if(index==length-1)
				{
					if(index-cacheStart<0)
					{
						continue;
					}
					lineStr=text.Substring(cacheStart, index - cacheStart+1);
					lineList.Add(lineStr);
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Mirror of the forward pass, scanning from the end of the text; SetContent always passes
	/// false, so it never reaches this path.
	/// </summary>
	private void _calculateInverse(ref string text)
	{
		NGUIText.finalSize=_mLabel.defaultFontSize;
		lineList.Clear();
		int yIndex=0; 
		int width=0;
		int cacheStart= 0;
		string lineStr=string.Empty;
		int length = text.Length;
		for (int index = length-1; index > -1; index--)
		{
			if(text[index] == ']'
			   && (index - 5) > -1
			   && text[(index-4)] == 'e'
			   && text[(index-5)] == '[')
			{
				string expId = text.Substring((index-3), 3);
				int val=0;
				Vector3 cpos = Vector3.zero;
				if(int.TryParse(expId, out val))
				{
					float x=0;//start pos in line
					text = text.Remove((index-5), 6);
					text=text.Insert((index-5), space);
					length=text.Length;
					
					cacheStart = index-5;
					width = Mathf.RoundToInt(NGUIText.CalculatePrintedSize(text.Substring(cacheStart),BASELINEWIDTH+30).x);
					if(width>BASELINEWIDTH-30)
					{
						lineStr=text.Substring(cacheStart);
						lineList.Add(lineStr);
						if(width<=BASELINEWIDTH-15 || width>=BASELINEWIDTH)
						{
							x=index-5;
							yIndex++;
							cacheStart = index-5;
							cpos.x=x-m_offsetX;
							cpos.y=yIndex;
							cpos.z=val;
						}else
						{
							x=-width;
							cacheStart = index-space.Length;
							cpos.x=x-m_offsetX;
							cpos.y=yIndex;
							cpos.z=val;
							yIndex++;
						}
					}else
					{
						x=-width;
						cpos.x=x-m_offsetX;
						cpos.y=yIndex;
						cpos.z=val;
					}
				}
				if(val!=0)
				{
					eList.Add(cpos);
				}
				if(!expInLine.ContainsKey(yIndex))
				{
					expInLine.Add(yIndex, true);
				}
			}
			else
			{
				if(index-cacheStart>0)
				{
					continue;
				}
				float width1 =Mathf.RoundToInt( NGUIText.CalculatePrintedSize( text.Substring(cacheStart),BASELINEWIDTH+30).x);
				if(width1>BASELINEWIDTH)
				{
					lineStr=text.Substring(cacheStart);
					lineList.Add(lineStr);
					
					cacheStart = index-1;
					yIndex++;
				}
				if(index==0)
				{
					if(index-cacheStart<0)
					{
						continue;
					}
					
					lineStr=text.Substring(cacheStart);
					lineList.Add(lineStr);
				}
			}
		}
	}

	public void SetContent(UILabel targetLabel,bool bInverseLabel)
	{
		_mLabel = targetLabel;
		targetLabel.UpdateNGUIText();

		lineList.Clear();
		eList.Clear();
		expInLine.Clear();

		string text=targetLabel.text;

		bInverseLabel=false;//强制false
		CalculateExpressionPos(ref text,bInverseLabel);
		
		targetLabel.text=text;
		_setEmotion(targetLabel.gameObject);
	}
	
	void _setEmotion(GameObject targetLabel)
	{
		int index=0;
		foreach(Vector3 value in eList)
		{
			index++;
			GameObject spriteObj=(GameObject)Instantiate(SpriteInstance);
			spriteObj.transform.parent=targetLabel.transform;
			spriteObj.transform.localScale=Vector3.one;
			spriteObj.transform.localPosition=new Vector3(value.x,-value.y*_mLabel.defaultFontSize,0);
			spriteObj.name=index.ToString();
			int id=(int)(value.z);
			// Sprite names are "e" plus the number padded to three digits, so 12 becomes "e012".
			string iconName="e"+string.Format("{0:D3}", id);
			spriteObj.GetComponent<UISprite>().spriteName=iconName;
			spriteObj.SetActive(true);
		}
	}



}
