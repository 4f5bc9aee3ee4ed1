/*
 * Runs a picture word puzzle: a wall of frames each shows a question's image, and tapping one
 * opens a layer where the player spells the answer by moving letter tiles into answer slots. Start
 * makes sure the database file sits in persistent storage, copying it from streaming assets if
 * needed, then schedules init, which loads the level 1 questions and wires the frames. TapOnFrame
 * and showQusAnswerTiles fill the tiles. updateAnswerTileStat and updateQuestionTileStat take the
 * tapped tile from outside, move letters between tiles and slots, and keep iTypedTilesCount in
 * step. Once every slot is filled, checkWordCorrectCondition either shakes the slots or marks the
 * question done and returns to the wall through pauseButtontap.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;

public class WallOfFameManager: MonoBehaviour{
	
	public UITexture m_BGTextureWhite;
	public GameObject m_FrameContainer;
	public GameObject[] arrQusTileGameObj;
	public GameObject m_InGameLayer;
	public GameObject m_PauseButton;

	public UITexture m_ActorImage;

	/// <summary>
	/// Index i links frame, title slot and image to arrQuestions[i]. A frame's name must carry that
	/// index as its second '_'-separated part, for TapOnFrame to parse.
	/// </summary>
	public UITexture[] arrActorImage =new UITexture[6];
	public GameObject[] arrFrameBg =new GameObject[6];
	public GameObject[] arrTitleBg =new GameObject[6];


	/// <summary>
	/// Resting local x of each non-null answer slot, recorded by inCorrectAnimation so the shake
	/// tweens bring each slot back where it started. It is cleared only in resetTile.
	/// </summary>
	private List<float> arrAnsTileX = new List<float>();

	/// <summary>
	/// Set while the slot letters are red after a wrong word, so the next letter taken back turns
	/// them black again.
	/// </summary>
	private bool bIsRedMark;


	private string alphabets = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

	private List<WallOfFameQuestion> arrQuestions=new List<WallOfFameQuestion>();
	private WallOfFameQuestion currentQuestion;
	private int iCurrentQuestionIndex;
	private string questionPopulateStr;
	/// <summary>
	/// The answer with spaces and punctuation removed. The word built from the slots must equal it,
	/// and its length is the number of slots that must be filled.
	/// </summary>
	public string answerComperStr;
	private int numIncorrects;
	private int correctAnswerCount;

	/// <summary>
	/// Number of answer slots holding a letter. It rises in updateAnswerTileStat and falls in
	/// updateQuestionTileStat.
	/// </summary>
	private int iTypedTilesCount;

	private AnswerTilesManager AnswerTilesManager_Script;


	private int MAX_QUESTION;
	private int qIndex=0;
	private int numQuestionsDone=0;


	/// <summary>
	/// Blocks TapOnFrame while a puzzle is open, so a second frame tap cannot start another.
	/// </summary>
	private bool isInGameLayerOpen;


	// Use this for initialization
	void Start () {
		setBg ();
		isInGameLayerOpen = false;
		m_InGameLayer.SetActive (false);
		// The tile manager must be on the same GameObject, since every tile method goes through
		// it.
		AnswerTilesManager_Script = gameObject.GetComponent<AnswerTilesManager> ();
		UIEventListener.Get (m_PauseButton).onClick +=pauseButtontap;


		// Questions are loaded one second after the database is ready, through init. The copy
		// started below runs as a coroutine that may still be waiting on WWW after Start returns,
		// so it schedules init itself when it has written the file.
		if (!File.Exists (Application.persistentDataPath + "/SH_WallOfFame.db")) {
			StartCoroutine ("MoveDb");
		} else {
			Database.MigrateSchemaToLatest ();
			Invoke ("init", 1f);
		}
	}
	
	private IEnumerator MoveDb () 
	{
		string filePath = Application.streamingAssetsPath + "/SH_WallOfFame.db";
		byte[] data;
		if (filePath.Contains("://"))
		{
			Util.Log("filePath latest" + filePath);
			WWW www = new WWW(filePath);
			yield return www;
			
			data = www.bytes;
			Util.Log("SCRIPT:::in APK " + data);
		}
		else
		{
			data = File.ReadAllBytes(filePath);
		}
		
		// The schema migration and init follow the write, matching the branch in Start where the
		// file already exists.
		filePath = Application.persistentDataPath + "/SH_WallOfFame.db";
		// write the bytes to a file
		File.WriteAllBytes(filePath, data);
		Database.MigrateSchemaToLatest ();
		Invoke ("init", 1f);
	}


	// Update is called once per frame
	void Update () {


	}



	/// <summary>
	/// Loads the level 1 questions, then for each frame wires the tap handler and shows question
	/// i's image fitted to 225 by 225. The loop indexes arrQuestions by frame index, so the level
	/// must supply at least arrFrameBg.Length questions. CancelInvoke drops any other pending init.
	/// </summary>
	void init(){
		CancelInvoke ("init");


		correctAnswerCount = 0;
		arrQuestions = WallOfFameQuestion.moviesForLevelId (1);
		MAX_QUESTION = arrQuestions.Count;


		for (int i=0; i<arrFrameBg.Length; i++) {
			UIEventListener.Get (arrFrameBg [i]).onClick += TapOnFrame;

			WallOfFameQuestion question= arrQuestions[i];
			char seperator = '.';
			// Resources.Load takes paths without an extension, so only the text before the first
			// dot is used, under WallImages.
			string[] imageRawName = question.imageName.Split(seperator);

			string imgName=imageRawName[0];
			string spritePath="WallImages/" + imgName; 
			setActorImage(arrActorImage[i],spritePath,false,225f,225f);

		}

	}


	/// <summary>
	/// Either sets the texture to its pixel size, or scales it so its longer side matches the
	/// display size while keeping the aspect ratio. Example: a 450x300 texture with displayW 225
	/// gives a scale of 0.5 and a local scale of 225 by 150.
	/// </summary>
	void setActorImage(UITexture uiTexture,string imageFullPath,bool isFullSize,float displayW,float displayH){
		uiTexture.mainTexture= Resources.Load(imageFullPath) as Texture2D;
		if (isFullSize) {
			uiTexture.MakePixelPerfect ();
		} else {
			float scaleValueW = 0;
			if (uiTexture.mainTexture.width > uiTexture.mainTexture.height) {
				scaleValueW = displayW / uiTexture.mainTexture.width;
			} else {
				scaleValueW = displayH / uiTexture.mainTexture.height;
			}
			uiTexture.transform.localScale = new Vector3 (uiTexture.mainTexture.width * scaleValueW, scaleValueW * uiTexture.mainTexture.height,1);
		}

	}



	/// <summary>
	/// Sets each title slot to the filled or empty sprite from isDone of the question with the same
	/// index.
	/// </summary>
	private void checkAndSetTitleBg(){
		int ind = 0;
		foreach (GameObject obj in arrTitleBg) {
			WallOfFameQuestion question=getQuestionFromIndex(ind);
			if (question.isDone) {
				arrTitleBg [ind].GetComponent<UISprite> ().spriteName = "filledSlot";
			} else {
				arrTitleBg [ind].GetComponent<UISprite> ().spriteName = "emptySlot";
			}
			question=null;
			ind++;
		}
	}


	/// <summary>
	/// Hands out questions in turn from qIndex and wraps to 0 after the last. With 3 questions,
	/// successive calls return 0, 1, 2, 0.
	/// </summary>
	private WallOfFameQuestion getQuestion(){
		WallOfFameQuestion question= arrQuestions[qIndex];
		qIndex++;
		if (qIndex >= arrQuestions.Count) {
			qIndex = 0;
		}
		return question;
	}


	private WallOfFameQuestion getQuestionFromIndex(int index){

		return arrQuestions[index];
	}
	
	/// <summary>
	/// Builds a 10x10 solid white texture for the background. Apply uploads the SetPixel writes,
	/// and point filtering with clamping keeps it flat when stretched.
	/// </summary>
	private void setBg(){
		Texture2D whiteTexture = new Texture2D (10, 10, TextureFormat.RGB24, false);
		Color[] arrColor = new Color[256];
		arrColor[0] = Color.white;
		for (int k = 0; k < 10; k++){       
			for (int x = 0; x < 10; x++){       
				whiteTexture.SetPixel (k, x, arrColor [0]);
			}
		}
		whiteTexture.filterMode = FilterMode.Point;
		whiteTexture.wrapMode = TextureWrapMode.Clamp;       
		whiteTexture.Apply ();
		m_BGTextureWhite.mainTexture = whiteTexture;
	}

	/// <summary>
	/// Opens the puzzle for the tapped frame: it hides the wall, shows the question image at up to
	/// 400 by 400 and fills the tiles. Example: a frame named Frame_3 opens arrQuestions[3].
	/// </summary>
	void TapOnFrame(GameObject selectedFrame){

		if (isInGameLayerOpen) {
			return;
		}
		isInGameLayerOpen = true;
		char seperator = '_';
		string[] frameRawName = selectedFrame.name.Split(seperator);
		

		iCurrentQuestionIndex=int.Parse(frameRawName[1]);
		currentQuestion=getQuestionFromIndex(iCurrentQuestionIndex);

		m_InGameLayer.SetActive (true);
		m_FrameContainer.SetActive (false);

		char seperator2 = '.';
		string[] imageRawName = currentQuestion.imageName.Split(seperator2);
		
		string imgName=imageRawName[0];
		string spritePath="WallImages/" + imgName; 
		setActorImage(m_ActorImage,spritePath,false,400f,400f);

		showQusAnswerTiles ();
	}

	void pauseButtontap(GameObject go){
		// What the closed puzzle still had pending must not reach the next one: its word check,
		// return, and the tile animations of tiles destroyed below.
		CancelInvoke ("goToBack");
		CancelInvoke ("checkWordCorrectCondition");
		CancelInvoke ("correctAnimation");
		StopAllCoroutines ();
		isInGameLayerOpen = false;
		currentQuestion = null;
		answerComperStr = string.Empty;
		// Clearing the slots and then the letter tiles resets the typed count, the red mark and
		// the saved x positions, so the next puzzle starts from zero.
		AnswerTilesManager_Script.resetAnswerTile ();
		resetTile ();
		m_FrameContainer.SetActive (true);
		m_InGameLayer.SetActive (false);
		// The title slots are refreshed last, so a question just solved shows as filled.
		checkAndSetTitleBg ();


	}


	private void resetTile(){
		iTypedTilesCount = 0;
		bIsRedMark = false;
		arrAnsTileX.Clear ();
		foreach (GameObject obj in arrQusTileGameObj) {
			obj.SetActive(true);
			obj.GetComponent<QuestionTileScript>().isEnable=true;
			UILabel label= obj.GetComponentInChildren<UILabel>();
			label.text=string.Empty;
		}
	}


	private void hideQusTile(){
		foreach (GameObject obj in arrQusTileGameObj) {
			obj.SetActive(false);
		}
	}



	/// <summary>
	/// answerComperStr is first set from the tile manager's removeSpace on the answer as stored.
	/// For an unsolved question, populateQuestionTiles then overwrites it with the upper-cased form
	/// from this class's removeSpace.
	/// </summary>
	private void showQusAnswerTiles(){
		CancelInvoke ("showQusAnswerTiles");
		answerComperStr = AnswerTilesManager_Script.removeSpace (currentQuestion.answer);
		Settings.get().arrRevealChar = new char[0];
		AnswerTilesManager_Script.populateAnswerTiles (currentQuestion.answer, Constants.AnsTileType.WallOfFrameGameType, 0);
		AnswerTilesManager_Script.visiableAnswerTile ();

		// A solved question shows its whole answer and hides the letter tiles, so it cannot be
		// typed again.
		if(arrQuestions[iCurrentQuestionIndex].isDone){
			AnswerTilesManager_Script.showFullAnswer(answerComperStr);
			hideQusTile();
			return;
		}
		
		string strUpperCase=currentQuestion.answer.ToUpper();
		populateQuestionTiles (strUpperCase);
		
	}



	/// <summary>
	/// The first tiles take the answer's letters in order and the rest take random letters not yet
	/// placed, then the whole set is shuffled. Example: BOB with 6 tiles gives B, O, B plus three
	/// distinct letters other than B and O before shuffling. Only the first
	/// arrQusTileGameObj.Length letters of the answer are placed.
	/// </summary>
	private void populateQuestionTiles(string str){
		Util.Log(str);
		questionPopulateStr = removeSpace (str);
		answerComperStr = questionPopulateStr;
		Util.Log (questionPopulateStr);

		string onlyPopulateStr= string.Empty;
		for(int i=0;i<arrQusTileGameObj.Length;i++){
			if(i<questionPopulateStr.Length){
				onlyPopulateStr = onlyPopulateStr +  questionPopulateStr[i];
			}else{
				int alphaIndex = UnityEngine.Random.Range(0, 26);
				bool condition = true;
				// The retry loop ends only once it draws a letter still absent from
				// onlyPopulateStr, so at least one of the 26 letters must stay unused.
				while (condition) {
					string alpha = string.Empty + alphabets [alphaIndex];
					int charPresenceIndex = onlyPopulateStr.IndexOf (alpha);
					if ( charPresenceIndex !=-1) {
						alphaIndex = UnityEngine.Random.Range (0, 26);
					} else {
						condition=false;
					}
				}
				onlyPopulateStr=onlyPopulateStr+alphabets[alphaIndex];
			}
		}
		Util.Log (onlyPopulateStr);
		onlyPopulateStr = new string(Util.Shuffle<char>(onlyPopulateStr.ToCharArray()));	
		Util.Log (onlyPopulateStr);

		int qalpabetIndexToTake=0;
		float interval=0f;
		foreach (GameObject obj in arrQusTileGameObj) {
			obj.SetActive(true);

			UILabel label= obj.GetComponentInChildren<UILabel>();
			label.text=string.Empty+onlyPopulateStr[qalpabetIndexToTake];
			qalpabetIndexToTake++;
			// Each tile's pop starts 0.07 s after the previous one, which gives a ripple along the
			// row.
			StartCoroutine(showTileAni(interval,obj));
			interval=interval+0.07f;
		}
					
	}



	/// <summary>
	/// Leaves only the letters to type, by dropping spaces and the characters / - . , ! ' &amp;.
	/// Example: "SPIDER-MAN!" becomes "SPIDERMAN".
	/// </summary>
	string removeSpace(string inStr){
		string strWithoutSpace;
		int index;
		
		while(true){
			index=inStr.IndexOf(" ");
			if(index!=-1){
				strWithoutSpace=inStr.Replace(" ",string.Empty);
				inStr=strWithoutSpace;
			}else{
				break;
			}
		}
		
		strWithoutSpace=inStr.Replace("/",string.Empty);
		strWithoutSpace=strWithoutSpace.Replace("-",string.Empty);
		strWithoutSpace=strWithoutSpace.Replace(".",string.Empty);
		strWithoutSpace=strWithoutSpace.Replace(",",string.Empty);
		strWithoutSpace=strWithoutSpace.Replace("!",string.Empty);
		strWithoutSpace=strWithoutSpace.Replace("'",string.Empty);
		strWithoutSpace=strWithoutSpace.Replace("&",string.Empty);
		return strWithoutSpace;
	}




	/// <summary>
	/// Takes a letter back from slot ansObj: it finds the first hidden letter tile showing the same
	/// letter, shows and enables it, and empties the slot. Hidden tiles that do not match are
	/// activated while checked and then hidden again. With repeated letters the first match is
	/// restored, as matching tiles are interchangeable.
	/// </summary>
	public void updateQuestionTileStat(GameObject ansObj){
		UILabel ansLabel=ansObj.GetComponentInChildren<UILabel> ();
		string str = ansLabel.text;

		// Any letter taken back after a wrong word clears the red on every slot.
		if (bIsRedMark) {
			foreach(Transform tr in AnswerTilesManager_Script.arrAnsTileGameObjWithSpesialChar){
				if(tr!=null){
					UILabel label=tr.GetComponentInChildren<UILabel>();
					label.color=Color.black;
				}
			}
			bIsRedMark=false;
		}

		foreach (GameObject obj in arrQusTileGameObj) {
			if(!obj.GetComponent<QuestionTileScript>().isEnable){
				obj.SetActive(true);
				UILabel label= obj.GetComponentInChildren<UILabel>();
				string str1=label.text;
				
				if(str1.Equals(str)){
					obj.GetComponent<QuestionTileScript>().isEnable=true;
					ansLabel.text=string.Empty;
					ansObj.GetComponent<AnswerTileScript>().bIsUsed=false;
					iTypedTilesCount--;

					Util.Log("iTypedTilesCount :"+iTypedTilesCount);
					break;
				}
				obj.SetActive(false);
			}
		}

	
	}


	/// <summary>
	/// Puts the tapped tile's letter into the first empty slot and hides and disables the tile. If
	/// no slot is free nothing moves, but the check is still scheduled.
	/// </summary>
	public void updateAnswerTileStat(GameObject qusObj){
		
		string str =qusObj.GetComponentInChildren<UILabel> ().text;

		foreach(Transform tr in AnswerTilesManager_Script.arrAnsTileGameObj){
			if(tr!=null && !tr.GetComponent<AnswerTileScript>().bIsUsed){
				UILabel label=tr.GetComponentInChildren<UILabel> ();
				label.text=str;
				tr.GetComponent<AnswerTileScript>().bIsUsed=true;
				qusObj.transform.gameObject.SetActive(false);
				qusObj.GetComponent<QuestionTileScript>().isEnable=false;
				iTypedTilesCount++;

				Util.Log("iTypedTilesCount :"+iTypedTilesCount);
				break;
			}
		}
		// The check runs 0.1 s later by name, so pauseButtontap can cancel it.
		Invoke ("checkWordCorrectCondition", 0.1f);
	}


	/// <summary>
	/// Does nothing until iTypedTilesCount equals answerComperStr.Length. It then joins the used
	/// slots in slot order and compares the result, case-sensitively, with answerComperStr.
	/// </summary>
	void checkWordCorrectCondition(){
		CancelInvoke ("checkWordCorrectCondition");

		if (iTypedTilesCount == answerComperStr.Length) {
			
			string strTypedAnswer=string.Empty;
			
			foreach(Transform tr in AnswerTilesManager_Script.arrAnsTileGameObj){
				if(tr!=null && tr.GetComponent<AnswerTileScript>().bIsUsed){
					UILabel label=tr.GetComponentInChildren<UILabel> ();
					strTypedAnswer =strTypedAnswer+label.text;
				}
			}

			
			Util.Log("strTypedAnswer :"+strTypedAnswer);
			Util.Log("answerComperStr :"+answerComperStr);

			if (strTypedAnswer.Equals (answerComperStr)) {
				Util.Log ("******** Correct ********");
				numQuestionsDone++;
				// Marked done now: a pause before goToBack cancels it, and another frame may open.
				arrQuestions[iCurrentQuestionIndex].isDone = true;
				// The slots pop after 0.2 s, and goToBack returns to the wall after 2 s.
				Invoke ("correctAnimation", 0.2f);
				Invoke ("goToBack", 2f);
			} else {
				Util.Log ("******** Wrong ********");
				inCorrectAnimation ();
			}
		}
		return;
	}


	void correctAnimation(){
		CancelInvoke ("correctAnimation");
		float interval=0f;
		foreach(Transform tr in AnswerTilesManager_Script.arrAnsTileGameObjWithSpesialChar){
			if(tr!=null){
				StartCoroutine(showTileAni(interval,tr.gameObject));
			}
			// The interval also grows for null slots, so gaps keep the timing of the full row.
			interval = interval + 0.07f;
		}
	}

	void goToBack(){
		CancelInvoke ("goToBack");
		arrQuestions[iCurrentQuestionIndex].isDone = true;
		// pauseButtontap reads nothing from its argument, so null is passed.
		pauseButtontap(null);
	}


	/// <summary>
	/// Colours every slot letter red and shakes each slot sideways around its saved x: +14, -14,
	/// +14, -14, then back to rest. The five linear tweens are chained by delay (0, 0.075, 0.225,
	/// 0.375, 0.525 s) and take 0.6 s in all.
	/// </summary>
	void inCorrectAnimation(){
		bIsRedMark = true;
		foreach(Transform tr in AnswerTilesManager_Script.arrAnsTileGameObjWithSpesialChar){
			if(tr!=null){
				arrAnsTileX.Add(tr.localPosition.x);
				UILabel label=tr.GetComponentInChildren<UILabel>();
				label.color=Color.red;
			}
		}


		int ij = 0;
		foreach(Transform tr in AnswerTilesManager_Script.arrAnsTileGameObjWithSpesialChar){
			// Null slots have no saved x, as in the loop above, so they are skipped without
			// advancing ij.
			if(tr==null){
				continue;
			}
			// An earlier shake's tweens are removed first, so they do not pile up on the tile.
			foreach(TweenPosition oldTween in tr.GetComponents<TweenPosition>()){
				Destroy(oldTween);
			}
			// The shake amplitude in local units and the length of one full sweep. The first and
			// last legs are half sweeps, away from and back to the resting x.
			float tweenDist=14;
			float delay=0;
			float aniInterval=0.15f;

			TweenPosition tweenTo=null;
			TweenPosition tweenFrom=null;	


			tweenFrom= tr.gameObject.AddComponent<TweenPosition>();
			tweenFrom.from = new Vector3( arrAnsTileX[ij], tr.transform.localPosition.y, tr.transform.localPosition.z );
			tweenFrom.to = new Vector3( arrAnsTileX[ij] + tweenDist, tr.transform.localPosition.y, tr.transform.localPosition.z );
			tweenFrom.method = UITweener.Method.Linear;
			tweenFrom.style = UITweener.Style.Once;
			tweenFrom.ignoreTimeScale=false;
			tweenFrom.delay=delay;
			tweenFrom.duration = aniInterval/2;

			delay=delay+(aniInterval/2);
			tweenTo= tr.gameObject.AddComponent<TweenPosition>();
			tweenTo.from = new Vector3( arrAnsTileX[ij] + tweenDist , tr.transform.localPosition.y, tr.transform.localPosition.z );
			tweenTo.to = new Vector3( arrAnsTileX[ij] - tweenDist, tr.transform.localPosition.y, tr.transform.localPosition.z );
			tweenTo.method = UITweener.Method.Linear;
			tweenTo.style = UITweener.Style.Once;
			tweenTo.delay=delay;
			tweenTo.ignoreTimeScale=false;
			tweenTo.duration = aniInterval;
			
			delay=delay+aniInterval;
			tweenFrom= tr.gameObject.AddComponent<TweenPosition>();
			tweenFrom.from = new Vector3( arrAnsTileX[ij] - tweenDist, tr.transform.localPosition.y, tr.transform.localPosition.z );
			tweenFrom.to = new Vector3( arrAnsTileX[ij] + tweenDist, tr.transform.localPosition.y, tr.transform.localPosition.z );
			tweenFrom.method = UITweener.Method.Linear;
			tweenFrom.style = UITweener.Style.Once;
			tweenFrom.delay=delay;
			tweenFrom.ignoreTimeScale=false;
			tweenFrom.duration = aniInterval;
			
			delay=delay+aniInterval;
			tweenTo= tr.gameObject.AddComponent<TweenPosition>();
			tweenTo.from = new Vector3( arrAnsTileX[ij] + tweenDist, tr.transform.localPosition.y, tr.transform.localPosition.z );
			tweenTo.to = new Vector3( arrAnsTileX[ij] - tweenDist, tr.transform.localPosition.y, tr.transform.localPosition.z );
			tweenTo.method = UITweener.Method.Linear;
			tweenTo.style = UITweener.Style.Once;
			tweenTo.delay=delay;
			tweenTo.ignoreTimeScale=false;
			tweenTo.duration = aniInterval;
			
			delay=delay+aniInterval;
			tweenFrom= tr.gameObject.AddComponent<TweenPosition>();
			tweenFrom.from = new Vector3( arrAnsTileX[ij] - tweenDist, tr.transform.localPosition.y, tr.transform.localPosition.z );
			tweenFrom.to = new Vector3( arrAnsTileX[ij] , tr.transform.localPosition.y, tr.transform.localPosition.z );
			tweenFrom.method = UITweener.Method.Linear;
			tweenFrom.style = UITweener.Style.Once;
			tweenFrom.ignoreTimeScale=false;
			tweenFrom.delay=delay;
			tweenFrom.duration = aniInterval/2;

			ij++;
		}
	}


	
	/// <summary>
	/// Uses the tile's own TweenScale, which must exist on go. After the delay it grows the tile to
	/// 1.2 over 0.1 s, then shrinks it back to 1 over 0.3 s. Reset before each leg restarts the
	/// tween with the new values.
	/// </summary>
	private IEnumerator showTileAni(float delay,GameObject go){
		
		yield return new WaitForSeconds (delay);

		TweenScale ts = go.GetComponent<TweenScale> ();
		ts.Reset ();
		ts.from = new Vector3 (1f, 1f, 1f);
		ts.to = new Vector3 (1.2f, 1.2f, 1.2f);
		ts.duration = 0.1f;
		ts.Play (true);
		

		yield return new WaitForSeconds (0.1f);
		
		ts.Reset ();
		ts.from = new Vector3 (1.2f, 1.2f, 1.2f);
		ts.to = new Vector3 (1f, 1f, 1f);
		ts.duration = 0.3f;
		ts.Play (true);
	}

}
