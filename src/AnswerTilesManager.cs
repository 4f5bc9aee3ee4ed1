/*
 * Builds a centred, line-wrapped block of tiles for an answer string under this object, and keeps
 * the tiles in lists for later reveal, show and hide. populateAnswerTiles first has
 * getStringForAnswerPopulate re-encode the answer so that lines hold about ten cells. In that
 * encoding '$' is a space kept on a line, '*' is a break between words and '#' is a break inside a
 * word. It then walks the encoded string, placing one tile per letter and one dash tile per '#',
 * and calls ansTileShitfXBy at each break and at the end to centre the finished line, hide it and
 * copy its letter tiles into arrAnsTileGameObj. Both lists are only appended to, and the first
 * line's range starts at index 1, so resetAnswerTile must run before populating again.
 */
using UnityEngine;

public class AnswerTilesManager: MonoBehaviour {
	
	/// <summary>
	/// Tiles pre-revealed from Settings.get().arrRevealChar during the latest populateAnswerTiles,
	/// which zeroes it first.
	/// </summary>
	public int iTypedTilesCount;
	
	/// <summary>
	/// Prefabs by type: ansTile for Boxer and Strip, ansTileForBomber for Bomber, and
	/// wallOfFrameAnsTile for WallOfFrame and for every dash tile of any type.
	/// </summary>
	public GameObject ansTile;
	public GameObject ansTileForBomber;
	public GameObject wallOfFrameAnsTile;
	public GameObject textLable;
	
	/// <summary>
	/// Every placed tile, letters and dashes alike, in creation order; ansTileShitfXBy addresses it
	/// by 1-based index ranges, so this order must match placement.
	/// </summary>
	public System.Collections.Generic.List<Transform> arrAnsTileGameObjWithSpesialChar = new System.Collections.Generic.List<Transform>();
	/// <summary>
	/// Letter tiles only, added line by line in answer order by ansTileShitfXBy; showFullAnswer
	/// fills them by position.
	/// </summary>
	public System.Collections.Generic.List<Transform> arrAnsTileGameObj = new System.Collections.Generic.List<Transform>();
	
	public int MAX_QUS_TILES = 15;
	
	int	iTagCount = 0;
	/// <summary>
	/// One plus the count of '#' and '*' in the encoded answer; picks the starting height.
	/// </summary>
	int iTotalLine;
	
	/// <summary>
	/// Set per game type in populateAnswerTiles, and an unknown type keeps the previous values;
	/// width also sets the step, the gap and the half-width correction in ansTileShitfXBy.
	/// </summary>
	float tileBG_size_width;
	float tileBG_size_height;
	
	Constants.AnsTileType gameType;
	
	
	void Start () {
		 
	}
	
	void Update () {
	
	}
	
	public void  populateAnswerTiles (string word, Constants.AnsTileType gType, float y) {
		gameType = gType;
		
		Util.Log("word  --> "+ word);
		// Layout uses a fixed 960 by 1280 space in this transform's local coordinates, not the
		// device screen.
		float screenWidth = 960;
		float screenHeight = 1280;
		
		iTypedTilesCount = 0;
		
		if(gameType == Constants.AnsTileType.BomberGameType)
		{
			tileBG_size_width = 30; 
			tileBG_size_height = 75;
		}
		else if(gameType == Constants.AnsTileType.BoxerGameType || gameType == Constants.AnsTileType.StripGameType)
		{
			tileBG_size_width = 50; 
			tileBG_size_height = 75;
		}
		else if(gameType == Constants.AnsTileType.WallOfFrameGameType)
		{
			tileBG_size_width = 64; 
			tileBG_size_height = 68;
		}
		
		// One percent of tile width: 0.3 for Bomber, 0.5 for Boxer and Strip, 0.64 for
		// WallOfFrame.
		float gap = tileBG_size_width*(float)0.01;
		
		float tileWidth = 0;
		
		bool isSepcialChar 		= false;
		iTagCount = 0;
		 
		int	   nGoToNextLine 	= 0;
		int	   loopingIndex 	= 1;
		int    nExtraspaceInLine=  0;
		
		Util.Log(word);
		
		string wordForAnswerArea =	getStringForAnswerPopulate(word);
		
		Util.Log(" ----------------- > "+ wordForAnswerArea);
		
		iTotalLine =1;
		
		string []arrForHash =  wordForAnswerArea.Split('#');
		
		string []arrForStar =  wordForAnswerArea.Split('*');
		
		// Split length minus one is that marker's count, so "HELLO*WORLD" gives two lines.
		iTotalLine += arrForHash.Length-1;
		
		iTotalLine += arrForStar.Length-1;
		
		Util.Log("  iTotalLine iTotalLine -------> "+ iTotalLine);
		
		// Each cell advances x before its tile is placed, so the first tile sits one step in from
		// -480; the centring shift absorbs this.
		float xx = - screenWidth*(float)0.5;
		
		float yy = 0;
		
		// With two lines the first starts half a tile height above y and with three a whole tile
		// height, so the block sits about evenly around y. Any other count leaves yy at 0.
		if(gameType == Constants.AnsTileType.BomberGameType || gameType == Constants.AnsTileType.WallOfFrameGameType)
		{
			if(iTotalLine ==1)
			{
				yy = y;
			} 
			else if(iTotalLine ==2)
			{
				yy = y + tileBG_size_height*(float)0.5;
				
			}
			else if(iTotalLine ==3)
			{
				yy = y + tileBG_size_height;
			}
				 
		}
		else 
		{
			// Other types ignore y: one line starts at -128, two at -64, more at 0.
			if(iTotalLine ==1)
			{
				yy = -screenHeight*(float)0.1;
			} 
			else if(iTotalLine ==2)
			{
				yy = -screenHeight*(float)0.05;
			}
			
		}
		
		
		int iLetterTileCount = 0;
		
		// 1-based so that i == Length marks the last character, which centres the final line.
		for(int i=1 ; i<=wordForAnswerArea.Length ; i++) 
		{
			string singleWord = wordForAnswerArea.Substring(i-1,1);
			
			singleWord = singleWord.ToUpper();
			
			string strForSkip = null;
			
			// These marks get no tile and no x advance, so they neither show nor take room.
			if(singleWord.Equals("/") ||
				singleWord.Equals(".") ||
				singleWord.Equals(",") || 
				singleWord.Equals("'") ||
				singleWord.Equals("-") || 
				singleWord.Equals("!") ) 
			{
				
			}
			else if(!singleWord.Equals("*") &&
				!singleWord.Equals("$") &&
				!singleWord.Equals("#") ) 
			{
				xx+= tileBG_size_width + gap;
				tileWidth  += tileBG_size_width+ gap;
			
				Transform _ansTile=null ;
				if(gameType == Constants.AnsTileType.BomberGameType)
				{
					_ansTile = (Transform)Instantiate(ansTileForBomber.transform);
				}
				else if(gameType == Constants.AnsTileType.BoxerGameType || gameType == Constants.AnsTileType.StripGameType)
				{
					_ansTile = (Transform)Instantiate(ansTile.transform);
				}
				else if(gameType == Constants.AnsTileType.WallOfFrameGameType)
				{
					_ansTile = (Transform)Instantiate(wallOfFrameAnsTile.transform);
				}
				
				// Named by string index, so punctuation and markers leave gaps in the numbering.
				_ansTile.name = "ansTiles"+(i-1) ;
				_ansTile.transform.parent = transform;
				_ansTile.localPosition = new Vector2(xx , yy) ;
				_ansTile.localScale = Vector3.one;
				
				arrAnsTileGameObjWithSpesialChar.Add(_ansTile);
			
				// arrRevealChar is read by letter-tile index, not string index, because markers
				// and punctuation don't advance iLetterTileCount. The comparison is against the
				// upper-cased letter and is case-sensitive, so an entry only reveals a tile when
				// it is upper case.
				if(Settings.get().arrRevealChar.Length > iLetterTileCount)
				{ 
						strForSkip = "" +Settings.get().arrRevealChar[iLetterTileCount];
				}
				
				iLetterTileCount++;
				
				// A revealed tile starts filled, green, frozen and used and counts toward
				// iTypedTilesCount; all others are left unfrozen and unused.
				if(strForSkip != null && singleWord.Equals(strForSkip) )
				{
					_ansTile.gameObject.GetComponentInChildren<UILabel>().text = "" +singleWord.ToUpper(); 
					
					_ansTile.gameObject.GetComponent<AnswerTileScript>().bIsFreezed = true;
					_ansTile.gameObject.GetComponent<AnswerTileScript>().bIsUsed = true;
					
					_ansTile.gameObject.GetComponentInChildren<UISprite>().spriteName="answerTile";
					
					UILabel labelObj = _ansTile.gameObject.GetComponentInChildren<UILabel>();
					labelObj.color = new Color(0.08f, 0.73f, 0.145f);
					
					iTypedTilesCount++;
				}
				else 
				{
					_ansTile.gameObject.GetComponent<AnswerTileScript>().bIsFreezed = false;
					_ansTile.gameObject.GetComponent<AnswerTileScript>().bIsUsed = false;
				}
			
			}
			else
			{
				// A kept space takes a full cell of width, and of the line width used for
				// centring, but places no tile.
				if(singleWord.Equals("$"))
				{
					
					xx+= tileBG_size_width + gap;
					tileWidth  += tileBG_size_width+ gap;
					
				}
				else if(singleWord.Equals("*"))
				{
					Util.Log("Equals(*))");
					
					// isSepcialChar is never set true in this method, so '*' always ends the line;
					// unlike '#' it places nothing.
					if(isSepcialChar != true)
					{
						nGoToNextLine = 1;
					}
					
					nExtraspaceInLine++;
					
				}
				else if(singleWord.Equals("#"))
				{
					xx+= tileBG_size_width + gap;
					tileWidth  += tileBG_size_width+ gap;
				
					
					// The dash tile ends the line holding the letters before it, shows a green '-'
					// with its sprite hidden, and is centred with that line.
					Transform _ansTile = (Transform)Instantiate(wallOfFrameAnsTile.transform);
					_ansTile.name = "DashTile";
					_ansTile.transform.parent = transform;
					_ansTile.localPosition = new Vector2(xx , yy) ;
					_ansTile.localScale = Vector3.one;
					
					arrAnsTileGameObjWithSpesialChar.Add(_ansTile);
					
					_ansTile.gameObject.GetComponentInChildren<UILabel>().text = "-"; 
					_ansTile.gameObject.GetComponentInChildren<UISprite>().gameObject.SetActive(false);
					
					UILabel labelObj = _ansTile.gameObject.GetComponentInChildren<UILabel>();
					labelObj.color = new Color(0.08f, 0.73f, 0.145f);
					
					nGoToNextLine = 1;
					nExtraspaceInLine++;
				}
			}
			
			if(nGoToNextLine == 1)
			{
				// Drops the trailing gap so the width counts gaps only between cells.
				tileWidth -= gap;
				
				
				Util.Log("nGoToNextLine == 1");
				
				Util.Log("screenWidth :"+ screenWidth);
				Util.Log("totalWidth : "+ tileWidth);
				
				// Each break centres the line it ends; the last line is centred below.
				if(nExtraspaceInLine == 1)
				{
					// Every break has raised nExtraspaceInLine to at least 1, so one of these two
					// identical branches always runs.
					int iShhiftInX = (int)((screenWidth - tileWidth)/2);
					Util.Log("iShhiftInX : " + iShhiftInX);
					
					Util.Log("  if(bIsNextLineBracker == 1) ");  
					ansTileShitfXBy(iShhiftInX,loopingIndex,arrAnsTileGameObjWithSpesialChar.Count);
					
					// The next line's range starts just past the last tile placed, as a 1-based
					// index.
					loopingIndex = arrAnsTileGameObjWithSpesialChar.Count+1;
					
				}
				else if(nExtraspaceInLine >= 2)
				{
					Util.Log("  else  if(bIsNextLineBracker == 2) "); 
					
					int iShhiftInX = (int)((screenWidth - tileWidth)/2);
					
					ansTileShitfXBy(iShhiftInX,loopingIndex,arrAnsTileGameObjWithSpesialChar.Count);
					
					loopingIndex = arrAnsTileGameObjWithSpesialChar.Count+1;
					
				}
				
				// Lines stack downward by height plus gap, which is why multi-line answers start
				// above y.
				yy -= tileBG_size_height + gap;
				
				xx = - screenWidth*(float)0.5;
				tileWidth = 0;
				
				nGoToNextLine = 0;
			}
			 
			// Runs after any break handling for the same character and centres whatever follows
			// the last break.
			if( i == wordForAnswerArea.Length)
			{
				tileWidth -= gap;
				
				Util.Log("nGoToNextLine == 1");
				
				Util.Log("screenWidth :"+ screenWidth);
				Util.Log("totalWidth : "+ tileWidth);
					
				// Boxer example, "CAT": tiles at -429.5, -379, -328.5; width 3*50.5-0.5 = 151;
				// shift (960-151)/2 = 404.5, truncated to 404; adding 404-25 gives -50.5, 0, 50.5.
				int iShhiftInX = (int)((screenWidth - tileWidth)/2);
				Util.Log("  if(i== fullword.Length ) ");
				Util.Log("iShhiftInX : " + iShhiftInX);
					
				ansTileShitfXBy(iShhiftInX,loopingIndex,arrAnsTileGameObjWithSpesialChar.Count);
			}
			
		} 
	}
	
	/// <summary>
	/// Moves tiles at 1-based positions iFrom to iTo right by shhiftInX minus half a tile width,
	/// centring the line on about x 0, then collects its letter tiles and hides every moved tile;
	/// indices past the end and null entries are skipped.
	/// </summary>
	void ansTileShitfXBy(int shhiftInX , int iFrom , int iTo)
	{
		Util.Log("shhiftInX : "+shhiftInX);
		
		for(int j = iFrom;j <= iTo ;j++)
		{
			Util.Log("J :"+j); 
			Util.Log("arrAnsTileGameObjWithSpesialChar.Count " + arrAnsTileGameObjWithSpesialChar.Count);
			if(arrAnsTileGameObjWithSpesialChar.Count > j-1  && arrAnsTileGameObjWithSpesialChar[j-1] != null)
			{
				Util.Log(arrAnsTileGameObjWithSpesialChar[j-1].transform.localPosition.x + ""); 
				Util.Log("localPosition +++++"+ arrAnsTileGameObjWithSpesialChar[j-1].transform.localPosition);
				
				arrAnsTileGameObjWithSpesialChar[j-1].localPosition = 
					new Vector2(arrAnsTileGameObjWithSpesialChar[j-1].localPosition.x + shhiftInX - (tileBG_size_width/2),
					              arrAnsTileGameObjWithSpesialChar[j-1].localPosition.y);
				
				Util.Log("localPosition +++++"+ arrAnsTileGameObjWithSpesialChar[j-1].transform.localPosition);
				
				UILabel AnsTileLabel = arrAnsTileGameObjWithSpesialChar[j-1].GetComponentInChildren<UILabel>();
				string singleWord = AnsTileLabel.text;
					
				// Dash tiles carry '-' and are left out; other tiles are kept unless their label
				// already holds one of these symbols.
				if(!singleWord.Equals("/") &&
					!singleWord.Equals(".") &&
					!singleWord.Equals(",") && 
					!singleWord.Equals("'") &&
					!singleWord.Equals("-") && 
					!singleWord.Equals("*") &&
					!singleWord.Equals("$") &&
					!singleWord.Equals("#") && 
					!singleWord.Equals("!") ) 
				{
					Util.Log("iTagCount : "+iTagCount);
					arrAnsTileGameObj.Add(arrAnsTileGameObjWithSpesialChar[j-1]);
					iTagCount++; 
				}
				
				// Every moved tile ends inactive; visiableAnswerTile must be called to show the
				// answer.
				arrAnsTileGameObjWithSpesialChar[j-1].gameObject.SetActive(false);
			}
			
		}
	}
	
	/// <summary>
	/// Encodes a one- to four-word answer, split on spaces, into the marker string
	/// populateAnswerTiles reads; lengths include punctuation, which later takes no cell. Any other
	/// word count returns an empty string, so no tiles are placed.
	/// </summary>
	string getStringForAnswerPopulate(string str) 
	{
		int widthForOneLime = 10;
		
		string returnStr = string.Empty;
		string strOne  = string.Empty;
		string strTwo = string.Empty;
		string strThree = string.Empty;
		string strFourth = string.Empty;
		 
		string[] arr = str.Split(' ');
		 
		int splitedArrSize = arr.Length;
		 
		if(splitedArrSize == 1)
		{
			strOne = arr[0];
			
			if(strOne.Length <= widthForOneLime)
			{
				returnStr = strOne;
			}
			else 
			{
				// '#' goes before each 1-based position that is a multiple of ten: "ABCDEFGHIJKL"
				// becomes "ABCDEFGHI#JKL", nine letters and a dash on the first line.
				for(int i = 1 ; i<=strOne.Length ; i++) 
				{
					string singleWord = strOne.Substring(i-1,1);
					
					if(i%widthForOneLime==0)
					{
						returnStr+="#";
					}
					
					returnStr+=singleWord; 
				}
			}
		}
		else if(splitedArrSize == 2)
		{
			strOne = arr[0];
			strTwo = arr[1];
			
			 
			
			// "GOOD DAY" fits as "GOOD$DAY"; "HELLO WORLD" needs 11 cells and becomes
			// "HELLO*WORLD"; otherwise a long word is wrapped.
			if(strOne.Length+ 1 + strTwo.Length <= widthForOneLime)
			{
				returnStr = strOne ; 				
				returnStr += "$";
				returnStr += strTwo;
			}
			else if(strOne.Length <= widthForOneLime && strTwo.Length <= widthForOneLime)
			{
				returnStr = strOne ; 				
				returnStr += "*";
				returnStr += strTwo;
			}
			else if(strOne.Length <= widthForOneLime ) 
			{
				
				returnStr = strOne ; 				
				returnStr += "*";
				
				// jj counts cells on the current line and each '#' takes one too, so every wrapped
				// line holds nine letters plus the dash.
				int jj = 1;
				
				for(int i = 1 ; i<=strTwo.Length ; i++) 
				{
					string singleWord = strTwo.Substring(i-1,1);
					
					if(jj%widthForOneLime==0)
					{
						returnStr+="#";
						jj++;
					}
					returnStr+=singleWord;
					jj++;
				}
				
			}
			else 
			{
				// Both words run through one counter, and the '$' between them uses a cell as
				// well.
				int jj = 1;
				
				for(int i = 1 ; i<=strOne.Length ; i++) 
				{
					string singleWord = strOne.Substring(i-1,1);
					
					if(jj%widthForOneLime==0)
					{
						returnStr+="#";
						jj++;
					}
					returnStr+=singleWord;
					jj++;
				}
				
				returnStr +="$";
				jj++;
				
				for(int i = 1 ; i<=strTwo.Length ; i++) 
				{
					string singleWord = strTwo.Substring(i-1,1);
					
					if(jj%widthForOneLime==0)
					{
						returnStr+="#";
						jj++;
					}
					returnStr+=singleWord;
					jj++;
				}
			}
		}
		else if(splitedArrSize == 3)
		{
			strOne = arr[0];
			strTwo = arr[1];
			strThree = arr[2];

			// Tried in order: all on one line, first two together, last two together, one per
			// line; otherwise continuous wrapping.
			if(strOne.Length+ 1 + strTwo.Length+ 1 + strThree.Length<=widthForOneLime)
			{
				returnStr = strOne ; 				
				returnStr += "$";
				returnStr += strTwo;
				returnStr += "$";
				returnStr += strThree;
			}
			else if(strOne.Length+ 1 + strTwo.Length<=widthForOneLime && strThree.Length<=widthForOneLime)
			{
				returnStr = strOne ; 				
				returnStr += "$";
				returnStr += strTwo;
				returnStr += "*";
				returnStr += strThree;
			}
			else if(strOne.Length<=widthForOneLime && strTwo.Length+ 1 + strThree.Length<=widthForOneLime)
			{
				returnStr = strOne ; 				
				returnStr += "*";
				returnStr += strTwo;
				returnStr += "$";
				returnStr += strThree;
			}
			else if(strOne.Length<=widthForOneLime && strTwo.Length<=widthForOneLime && strThree.Length<=widthForOneLime)
			{
				returnStr = strOne ; 				
				returnStr += "*";
				returnStr += strTwo;
				returnStr += "*";
				returnStr += strThree;
			}
			else 
			{
				int jj = 1;
				
				for(int i = 1 ; i<=strOne.Length ; i++) 
				{
					string singleWord = strOne.Substring(i-1,1);
					
					if(jj%widthForOneLime==0)
					{
						returnStr+="#";
						jj++;
					}
					returnStr+=singleWord;
					jj++;
				}
				// A word boundary that lands on a tenth cell becomes a line break instead of a
				// space.
				if(jj%widthForOneLime==0)
				{
					returnStr +="*";
				}
				else 
				{
					returnStr +="$";
				}
				
				jj++;
				
				for(int i = 1 ; i<=strTwo.Length ; i++) 
				{
					string singleWord = strTwo.Substring(i-1,1);
					
					if(jj%widthForOneLime==0)
					{
						returnStr+="#";
						jj++;
					}
					returnStr+=singleWord;
					jj++;
				}
				
				if(jj%widthForOneLime==0)
				{
					returnStr +="*";
				}
				else 
				{
					returnStr +="$";
				}
				
				jj++;
				
				for(int i = 1 ; i<=strThree.Length ; i++) 
				{
					string singleWord = strThree.Substring(i-1,1);
					
					if(jj%widthForOneLime==0)
					{
						returnStr+="#";
						jj++;
					}
					returnStr+=singleWord;
					jj++;
				}
			} 
		}
		else if(splitedArrSize == 4)
		{
			strOne = arr[0];
			strTwo = arr[1];
			strThree = arr[2];
			strFourth = arr[3];
			
			// Tried in order: all on one line, 1+2 and 3+4, 1+2 then 3 and 4 alone, 2+3 paired,
			// 3+4 paired; otherwise continuous wrapping as for three words.
			if(strOne.Length+ 1 + strTwo.Length+ 1 + strThree.Length+ 1 + strFourth.Length<=widthForOneLime)
			{
				returnStr = strOne ; 				
				returnStr += "$";
				returnStr += strTwo;
				returnStr += "$";
				returnStr += strThree;
				returnStr += "$";
				returnStr += strFourth;
			}
			else if(strOne.Length+ 1 + strTwo.Length<=widthForOneLime && strThree.Length+ 1 + strFourth.Length<=widthForOneLime)
			{
				returnStr = strOne ; 				
				returnStr += "$";
				returnStr += strTwo;
				returnStr += "*";
				returnStr += strThree;
				returnStr += "$";
				returnStr += strFourth;
			}
			else if(strOne.Length+ 1 + strTwo.Length<=widthForOneLime && strThree.Length<=widthForOneLime && strFourth.Length<=widthForOneLime)
			{
				returnStr = strOne ; 				
				returnStr += "$";
				returnStr += strTwo;
				returnStr += "*";
				returnStr += strThree;
				returnStr += "*";
				returnStr += strFourth;
			}
			else if(strOne.Length<=widthForOneLime && strTwo.Length+ 1 + strThree.Length<=widthForOneLime && strFourth.Length<=widthForOneLime)
			{
				returnStr = strOne ; 				
				returnStr += "*";
				returnStr += strTwo;
				returnStr += "$";
				returnStr += strThree;
				returnStr += "*";
				returnStr += strFourth;
			}
			else if(strOne.Length<=widthForOneLime && strTwo.Length<=widthForOneLime && strThree.Length+ 1 + strFourth.Length<=widthForOneLime)
			{
				returnStr = strOne ; 				
				returnStr += "*";
				returnStr += strTwo;
				returnStr += "*";
				returnStr += strThree;
				returnStr += "$";
				returnStr += strFourth;
			}
			else 
			{
				int jj = 1;
				
				for(int i = 1 ; i<=strOne.Length ; i++) 
				{
					string singleWord = strOne.Substring(i-1,1);
					
					if(jj%widthForOneLime==0)
					{
						returnStr+="#";
						jj++;
					}
					returnStr+=singleWord;
					jj++;
				}
				
				if(jj%widthForOneLime==0)
				{
					returnStr +="*";
				}
				else 
				{
					returnStr +="$";
				}
				
				jj++;
				
				for(int i = 1 ; i<=strTwo.Length ; i++) 
				{
					string singleWord = strTwo.Substring(i-1,1);
					
					if(jj%widthForOneLime==0)
					{
						returnStr+="#";
						jj++;
					}
					returnStr+=singleWord;
					jj++;
				}
				
				if(jj%widthForOneLime==0)
				{
					returnStr +="*";
				}
				else 
				{
					returnStr +="$";
				}
				
				jj++;
				
				for(int i = 1 ; i<=strThree.Length ; i++) 
				{
					string singleWord = strThree.Substring(i-1,1);
					
					if(jj%widthForOneLime==0)
					{
						returnStr+="#";
						jj++;
					}
					returnStr+=singleWord;
					jj++;
				}
				
				if(jj%widthForOneLime==0)
				{
					returnStr +="*";
				}
				else 
				{
					returnStr +="$";
				}
				
				jj++;
				
				for(int i = 1 ; i<=strFourth.Length ; i++) 
				{
					string singleWord = strFourth.Substring(i-1,1);
					
					if(jj%widthForOneLime==0)
					{
						returnStr+="#";
						jj++;
					}
					returnStr+=singleWord;
					jj++;
				}
			}
		}
		return returnStr;
	}
	
	/// <summary>
	/// Strips spaces and the six marks that get no tile; for text without '*', '$' or '#' this
	/// leaves one character per letter tile, in tile order.
	/// </summary>
	public string removeSpace(string inStr) 
	{
		string  returnStr = inStr.Replace (" ", string.Empty);
		returnStr = returnStr.Replace ("/",  string.Empty);
		returnStr = returnStr.Replace ("-",  string.Empty);
		returnStr = returnStr.Replace (".",  string.Empty);
		returnStr = returnStr.Replace (",",  string.Empty);
		returnStr = returnStr.Replace ("!",  string.Empty);
		returnStr = returnStr.Replace ("'",  string.Empty);
		
		 
		return returnStr;
	}
	
	/// <summary>
	/// Destroys every tile and empties both lists; iTypedTilesCount is reset by populateAnswerTiles
	/// instead.
	/// </summary>
	public void resetAnswerTile() 
	{
		iTagCount = 0;
	
		for(int i=0;i<arrAnsTileGameObjWithSpesialChar.Count;i++) 
		{
			Transform childObj = arrAnsTileGameObjWithSpesialChar[i];
			 
			Destroy(childObj.gameObject);
		} 
		arrAnsTileGameObjWithSpesialChar.Clear();
		arrAnsTileGameObj.Clear();
	}
	
	/// <summary>
	/// Hides every tile, dash tiles included, and keeps the lists intact.
	/// </summary>
	public void inVisiableAnswerTile() 
	{
		for(int i=0;i<arrAnsTileGameObjWithSpesialChar.Count;i++) 
		{
			if(arrAnsTileGameObjWithSpesialChar[i].gameObject)
			{
				arrAnsTileGameObjWithSpesialChar[i].gameObject.SetActive(false);
			}
		}
	}
		
	public void visiableAnswerTile() 
	{
		for(int i=0;i<arrAnsTileGameObjWithSpesialChar.Count;i++) 
		{
			if(arrAnsTileGameObjWithSpesialChar[i].gameObject)
			{
				arrAnsTileGameObjWithSpesialChar[i].gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Writes answerComperStr upper-cased into letter tiles by position; it needs at least as many
	/// characters as non-null entries, and a null entry consumes none.
	/// </summary>
	public void showFullAnswer(string answerComperStr)
	{
		int k = 0;
		foreach(Transform childObj in arrAnsTileGameObj) 
		{
			if(childObj != null)  
			{
				UILabel AnsTileLabel = childObj.GetComponentInChildren<UILabel>();
				AnsTileLabel.text =  ("" + answerComperStr[k]).ToUpper();
				k++;
			}
		}
	}
	
	/// <summary>
	/// Offsets every tile, dashes included, by (x, y, z) in local space.
	/// </summary>
	public void shiftAnswerTileInYBy(float x,float y,float z)  
	{ 
		if(gameType == Constants.AnsTileType.WallOfFrameGameType)
		{
			if(iTotalLine ==1)
			{
				y = y;
			} 
			else if(iTotalLine ==2)
			{
				y = y;
				
			}
			else if(iTotalLine ==3)
			{
				y = y;
			}
			
		}
		
		foreach(Transform childObj in arrAnsTileGameObjWithSpesialChar) 
		{
			if(childObj != null)  
			{
				childObj.localPosition = new Vector3(childObj.localPosition.x + x,
											          	childObj.localPosition.y + y,
												        childObj.localPosition.z + z);
			}
		}
	}
}
