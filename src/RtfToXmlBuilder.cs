/*
 * Marks up RTF text as XML. BuildXml escapes &, < and > and replaces each picture group with a
 * numbered placeholder kept in _images. It then wraps the body and every outer and nested table in
 * table and row tags and stores the result in _xml. GetRows searches that XML case-insensitively
 * and returns the innermost whole rows that hold each word. GetRtf strips the tags and restores
 * the pictures. BuildXml must run first, because GetRows(ArrayList) and GetRtf depend on the _xml
 * and _images it leaves behind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace PritaTec
{
	public class RtfToXmlBuilder : IDisposable
	{
		public const string _rtf_OuterTableBegin = "\\trowd\\irow";
		public const string _rtf_OuterTableRowEnd = "\\row";
		public const string _rtf_OuterTableEnd = "\\row\\pard\\itap0";
		public const string _rtf_InnerTableBegin = "\\pard\\intbl\\itap";
		public const string _rtf_InnerTableBeginAlternative = "\\pard\\sXX\\intbl\\itap";
		public const string _rtf_InnerTableRowEnd = "\\nestrow}";
		public const string _rtf_InnerTableEnd = "\\pard\\intbl";

        public const string _rtf_PicBegin = "{\\pict";
        public const string _rtf_PicEnd = "}";

		public const string _my_TableOpen = "<table>";
        public const string _my_TableClose = "</table>";
        public const string _my_RowOpen = "<row>";
        public const string _my_RowClose = "</row>";
        public const string _my_DocBegin = "<?xml version=\"1.0\" standalone=\"yes\"?><doc>";
        public const string _my_DocEnd = "</doc>";
		public const string _my_LowerThan = "&lt;";
		public const string _my_GreaterThan = "&gt;";
		public const string _my_NumericListBegin = "{\\listtext";
		public const string _my_BulletListBegin = "{\\pntext";

		public const string _my_Image = "<image{0}>";

		private StringBuilder _text;
		private string _xml;
		private string _currentInnerTableBegin;
        private ArrayList _images;

        /// <summary>
        /// The builder keeps this StringBuilder and edits it in place, so BuildXml changes the
        /// caller's instance too.
        /// </summary>
        public RtfToXmlBuilder(StringBuilder _text)
        {
            this._text = _text;
        }

        public ArrayList GetRows( ArrayList searchingItems )
        {
        	return GetRows(searchingItems, _xml);
        }
        
        /// <summary>
        /// For each hit, the enclosing row runs from the nearest unmatched row open on its left to
        /// the matching row close on its right. The search then resumes after that row, so several
        /// hits inside one row give one entry.
        /// </summary>
        public ArrayList GetRows(ArrayList searchingItems, string _xmlText)
        {
            ArrayList retVal = new ArrayList();
            string xmlEngText = _xmlText;
            string xmlEngTextLower = _xmlText.ToLower();
        	string searchingItem;
        	int xmlItemBeginPosition;
        	int xmlItemEndPosition;
        	int xmlItemLastPosition;
        	
            string xmlItem;

            foreach (string searchingItemOrig in searchingItems)
            {
                searchingItem = searchingItemOrig.ToLower().Replace("&", "&amp;");
                xmlItemBeginPosition = xmlEngTextLower.IndexOf(searchingItem);
                while (xmlItemBeginPosition != -1)
                {
                    xmlItemLastPosition = closestLeftStringPosition(_my_RowOpen, xmlEngTextLower, 0, xmlItemBeginPosition, _my_RowClose);
                    
                    if (xmlItemLastPosition == -1)
                        throw new Exception("Nie można znaleźć początku! String przeszukiwany: \n\n" + xmlEngTextLower);
                    
                    // Adding the tag length makes the end exclusive, so the substring taken below
                    // includes the closing tag.
                    xmlItemEndPosition = closestRightStringPosition(_my_RowClose, xmlEngTextLower, xmlItemBeginPosition, xmlEngTextLower.Length - 1, _my_RowOpen) + _my_RowClose.Length;
                    
                    if (xmlItemEndPosition - _my_RowClose.Length == -1)
                        throw new Exception("Nie można znaleźć konca! String przeszukiwany: \n\n" + xmlEngTextLower);
                    
                    // Positions found in the lowercased text are used to cut the original text,
                    // which keeps its letter case.
                    xmlItem = xmlEngText.Substring(xmlItemLastPosition, xmlItemEndPosition - xmlItemLastPosition);

                    retVal.Add(xmlItem);
                    xmlItemBeginPosition = xmlItemEndPosition;
                    xmlItemBeginPosition = xmlEngTextLower.IndexOf(searchingItem, xmlItemBeginPosition);
                }
            }

        	ArrayList tmpList = new ArrayList();
            
        	// Each later copy of an earlier string is recorded once. Example: ["a","b","a"]
        	// records index 2 and leaves ["a","b"].
        	for (int i=retVal.Count-1; i >= 0; i--)
        	{
        		for (int j=i-1; j >= 0; j--)
        		{
        			if ((string)retVal[i] == (string)retVal[j] && !tmpList.Contains(i))
        				tmpList.Add(i);
        		}
        	}
            
        	// tmpList holds indices in descending order, so each RemoveAt leaves the indices still
        	// pending unshifted.
        	foreach (int ind in tmpList)
        	{
				retVal.RemoveAt(ind);
        	}
        	
        	return retVal;
        }

        /// <summary>
        /// Walks left from toPosition with a depth counter that starts at 1. Each row close found
        /// first raises the depth and each row open lowers it, so complete rows nested before the
        /// hit are skipped. Example: for "&lt;row&gt;&lt;row&gt;x&lt;/row&gt; hit", the close gives
        /// 2, the inner open gives 1, and the outer open gives 0 and is returned.
        /// </summary>
        private int closestLeftStringPosition(string value, string from, int fromPosition, int toPosition, string itemToAvoid)
        {
	        int deepnessCount = 1;
        	while (true)
        	{
        		int leftValue = from.LastIndexOf(value, toPosition, toPosition - fromPosition + 1);
        		int leftItemToAvoid = from.LastIndexOf(itemToAvoid, toPosition, toPosition - fromPosition + 1);
        		// With no close tag left in range, this makes the open tag win the comparison
        		// below.
        		if (leftItemToAvoid == -1)
        		{
        			leftItemToAvoid = leftValue - 1;
        		}
        		if (leftValue>leftItemToAvoid)
        		{
           			deepnessCount--;
        			if (deepnessCount == 0)
	        			return leftValue;
			   		toPosition = leftValue = leftValue - 1; 
        		}
        		else
        		{
        			deepnessCount++;
        			if (deepnessCount == 0)
        				return leftValue;
			   		toPosition = leftItemToAvoid = leftItemToAvoid - 1; 
        		}
        	}
        }

        /// <summary>
        /// Mirror of closestLeftStringPosition walking right: a nested open raises the depth and
        /// each close lowers it, so the close that matches the hit's row is returned.
        /// </summary>
        private int closestRightStringPosition(string value, string from, int fromPosition, int toPosition, string itemToAvoid)
        {
	        int deepnessCount = 1;
        	while (true)
        	{
        		int rightValue = from.IndexOf(value, fromPosition, toPosition - fromPosition + 1);
        		int rightItemToAvoid = from.IndexOf(itemToAvoid, fromPosition, toPosition - fromPosition + 1);
        		if (rightItemToAvoid == -1)
        		{
        			rightItemToAvoid = rightValue + 1;
        		}
        		if (rightValue<rightItemToAvoid)
        		{
           			deepnessCount--;
        			if (deepnessCount == 0)
	        			return rightValue;
			   		fromPosition = rightValue = rightValue + 1; 
        		}
        		else
        		{
        			deepnessCount++;
        			if (deepnessCount == 0)
        				return rightValue;
			   		fromPosition = rightItemToAvoid = rightItemToAvoid + 1; 
        		}
        	}
        }
		
		public string BuildXml ()
		{
            // Escaping happens before any tag is inserted, so only the builder's own markers
            // remain as real tags.
            _text = _text.Replace("&", "&amp;").Replace("<", _my_LowerThan).Replace(">", _my_GreaterThan);
            removeImages();

            int i = 0;											//  Ogolny licznik
			int lrowCount = 0;									//  Licznik wierszy zewnetrznych
			bool closeLastInnerRow = false;
			// A row open goes right after the ";}" that ends the generator group, and a row close
			// goes two characters before the end. Together these wrap the document body in one
			// outer row. Without a generator group the row opens right after the first brace.
			int innTableIndex =_text.ToString().IndexOf("*\\generator");
			int innTableCorrectIndex = innTableIndex < 0 ? -1 : _text.ToString().IndexOf(";}", innTableIndex);
            _text = _text.Insert(innTableCorrectIndex + 2, _my_RowOpen);
            _text = _text.Insert(_text.Length - 2, _my_RowClose);
            _text = _text.Insert(0, _my_DocBegin);     
            _text = _text.Insert(_text.Length, _my_DocEnd);
			
			// Distinct paragraph starts inside tables, with an optional style number before the
			// nesting level.
			MatchCollection mc = Regex.Matches(_text.ToString(), @"\\pard(\\s\d*)?\\intbl\\itap");
			List<string> tableBeginnings = new List<string>();
			foreach (Match match in mc)
			{
				if (!tableBeginnings.Contains(match.Value))
				tableBeginnings.Add(match.Value);
			}
			
			while (i<Text.Length)
			{
				// Jumps from one backslash to the next. Each branch tests whether its control word
				// starts exactly at i. Longer words are tested before their prefixes:
				// "\row\pard\itap0" before "\row", and "\pard\intbl\itap" before "\pard\intbl".
				i = _text.ToString().IndexOf("\\", i);
				if (i==-1)
					break;
				if (i == _text.ToString().IndexOf(_rtf_OuterTableBegin, i))
				{
					// lrowCount is the current table nesting depth. A table opens at depth 0, and
					// a new row only is opened at depth 1.
					switch (lrowCount)
					{
						case 0:
							lrowCount++;
							_text.Insert(i, "<table><row>");
							i += ("<table><row>" + _rtf_OuterTableBegin.Length).Length - 1;
							break;
						case 1:
							_text.Insert(i, _my_RowOpen);
							i += _my_RowOpen.Length + _rtf_OuterTableBegin.Length - 1;
							break;
						default:
							closeLastInnerRow = false;
							break;
					}
				}
				else if (i == _text.ToString().IndexOf(_rtf_OuterTableEnd, i))
				{
					lrowCount = 0;
					_text.Insert(i + _rtf_OuterTableEnd.Length, "</row></table>");
					i += "\\row\\pard\\itap0</row></table>".Length - 1;
				}
				else if (i == _text.ToString().IndexOf(_rtf_OuterTableRowEnd, i))
				{
					_text.Insert( i+ _rtf_OuterTableRowEnd.Length, _my_RowClose );
					i += _rtf_OuterTableRowEnd.Length + _my_RowClose.Length - 1;
				}
				else if (i == IndexOfNearestInList(_text.ToString(), tableBeginnings, i)) 
				{
					if (!(_text.ToString().Contains("Zwrotka") && _text.ToString().Contains("Koszalin")))
					{
					if (_text.ToString(i - _my_NumericListBegin.Length, _my_NumericListBegin.Length) != _my_NumericListBegin && _text.ToString(i - _my_BulletListBegin.Length, _my_BulletListBegin.Length) != _my_BulletListBegin)
					{
						// The single digit after "\itap" is the paragraph's nesting level. It is
						// located through _currentInnerTableBegin, which IndexOfNearestInList has
						// just set to the pattern matched here. Example: at depth 1, "\itap2"
						// opens a table and a row and goes to depth 2.
						int iTablesCount = Convert.ToInt32(_text[i + _currentInnerTableBegin.Length].ToString());
						if (iTablesCount > lrowCount)
						{
							lrowCount++;
							_text.Insert(i, "<table><row>");
							i += ("<table><row>" + _currentInnerTableBegin).Length - 1;
							closeLastInnerRow = true;
						}
						else if (iTablesCount == lrowCount)
						{
							// closeLastInnerRow stops a second row open while the current nested
							// row is still open. The "\nestrow}" branch closes that row.
							if (!closeLastInnerRow)
							{
								_text.Insert(i, _my_RowOpen);
								i += (_my_RowOpen + _currentInnerTableBegin).Length - 1;
								closeLastInnerRow = true;
							}
						}
						else
						{
							lrowCount--;
							_text.Insert(i, _my_TableClose);
							i += (_currentInnerTableBegin + _my_TableClose).Length - 1;
							closeLastInnerRow = true;
						}
					}
					}
				}
				else if (i == _text.ToString().IndexOf(_rtf_InnerTableRowEnd, i))
				{
					_text.Insert(i+_rtf_InnerTableRowEnd.Length, _my_RowClose);
					i += ("\\nestrow}</row>").Length - 1;
				}
				else if (i == _text.ToString().IndexOf(_rtf_InnerTableEnd, i))
				{
					// A paragraph still in a table but with no "\itap" ends a nested level, so one
					// table is closed and the depth drops.
					if (lrowCount > 1 && _text.ToString(i + _rtf_InnerTableEnd.Length, 4) != "\\itap")
					{
						lrowCount--;
						_text.Insert(i, _my_TableClose);
						i += ("\\pard\\intbl</table>").Length - 1;
					}
				}
				i++;
			}	
            
            _xml = _text.ToString();
			return _xml;
		}

        /// <summary>
        /// Returns startPosition as soon as a pattern starts there, leaving _currentInnerTableBegin
        /// set to that pattern. Otherwise it returns some other value, and callers only compare the
        /// result with startPosition. With an empty list it returns Int32.MaxValue, which never
        /// matches.
        /// </summary>
        private int IndexOfNearestInList(string input, List<string> list, int startPosition)
        {
            int minimum = Int32.MaxValue;
            foreach (string item in list)
            {
                _currentInnerTableBegin = item;
                int foundIndex = _text.ToString().IndexOf(_currentInnerTableBegin, startPosition);
                if (startPosition == foundIndex)
                    return startPosition;
                minimum = foundIndex < minimum ? foundIndex : minimum;
            }
            return minimum;
        }


        /// <summary>
        /// Each pass takes the first "{\pict" group up to the next "}", stores it, and puts
        /// "&lt;image0&gt;", "&lt;image1&gt;" and so on in its place. The loop ends when no picture
        /// group is left.
        /// </summary>
        private void removeImages()
        {
            int i = 0;
            _images = new ArrayList();
            while (i<Text.Length)
            {
                int beginPicIndex = _text.ToString().IndexOf(_rtf_PicBegin, 0);
                if (beginPicIndex > 0)
                {
                    int endPicIndex = _text.ToString().IndexOf("}", beginPicIndex + 1);
                    if (endPicIndex > 0)
                    {
                        _images.Add(_text.ToString(beginPicIndex, endPicIndex - beginPicIndex + 1));
                        _text.Remove(beginPicIndex, endPicIndex - beginPicIndex + 1);
                        _text.Insert(beginPicIndex, string.Format(_my_Image, _images.Count - 1));
                    }
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Tags are removed before the escapes are undone, so text that was escaped as
        /// "&amp;lt;row&amp;gt;" is not stripped. Placeholders are replaced last, using the _images
        /// list from the latest BuildXml.
        /// </summary>
        public string GetRtf(string xmlString)
        {
            System.Text.StringBuilder x = new System.Text.StringBuilder(xmlString);
			x = x.Replace(_my_DocBegin, "");
			x = x.Replace(_my_DocEnd, "");
			x = x.Replace(_my_TableOpen, "");
            x = x.Replace(_my_TableClose, "");
            x = x.Replace(_my_RowOpen, "");
            x = x.Replace(_my_RowClose, "");
        	x = x.Replace(_my_LowerThan, "<");
        	x = x.Replace(_my_GreaterThan, ">");
        	x = x.Replace("&amp;", "&");
			//inserting images
			
			for (int i=0; i<_images.Count; i++)
			{
				x.Replace(string.Format(_my_Image, i), (string)_images[i]);
			}
			
			return x.ToString();
        }

		#region Properties

		public StringBuilder Text
		{
			get { return _text; }
			set { _text = value; }
		}

		public string Xml
		{
			get { return _xml; }
			set { _xml = value; }
		}

		#endregion
		#region IDisposable Members

		/// <summary>
		/// Only drops the references; nothing else is released.
		/// </summary>
		public void Dispose()
		{
			_text = null;
            _xml = null;
		}

		#endregion
    }
}
