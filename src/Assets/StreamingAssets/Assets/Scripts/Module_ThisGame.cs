/*
 * Static helpers used across the game: name-based object lookup, audio from Resources, sprite and
 * transform tweaks, prefab spawning, message starting and save data. The message starters work
 * with the typewriter components and MessageWindowControl through ThisGameGlobal. A starter writes
 * the text, speed and wait flags there and adds a typewriter component. On its first fixed step
 * the component reads those values and sets isMessageSending. When it finishes it clears that flag
 * and shows the wait icon. Most helpers use getGameObjectFromName and use its result directly, so
 * callers must pass names of objects that exist.
 */
using UnityEngine;

/*
 * ゲーム内で使う便利メソッド
 *  
 */
public class Module_ThisGame : MonoBehaviour
{

    /// <summary>
    /// ゲームオブジェクト一覧取得
    /// </summary>
    /// <returns>ゲームオブジェクト</returns>
    public static GameObject getGameObjectFromName(string _name)
    {
		// ゲームオブジェクト一覧
		foreach (GameObject obj in Resources.FindObjectsOfTypeAll<GameObject>()) {
			// Resources.FindObjectsOfTypeAll also lists inactive objects, unlike GameObject.Find.
			// When names repeat, the first match wins, and the method returns null when nothing
			// matches.
			if (obj.name == _name) {
				return obj;
			}
		}
		
        return null;
    }
	
	/// <summary>
	/// Find()使用
	/// </summary>
    /// <returns>ゲームオブジェクト</returns>
    public static GameObject getFindGameObjectFromName(string _name)
    {
	        // GameObject.Find sees only active objects. return2Title uses this variant, so objects
	        // that are already inactive are not destroyed there.
	        return GameObject.Find (_name);
    }

	
    /// <returns>ゲームオブジェクト</returns>
    public static GameObject getGameObjectFromNameAndLayer(string _name, int _layer = 11)
    {
		// ゲームオブジェクト一覧
		foreach (GameObject obj in Resources.FindObjectsOfTypeAll<GameObject>()) {
			// Same scan as getGameObjectFromName, but the layer must match too, which separates
			// objects that share a name. The layer defaults to 11.
			if (obj.name == _name && obj.layer == _layer) {
				return obj;
			}
		}
		
        return null;
    }

	
	/// <summary>
	/// スプライトレンダラー取得
	/// </summary>
    public static SpriteRenderer getSpriteRendererFromName(string _name)
    {
        // The lookup result is used without a null check. This getter and the Transform and
        // Rigidbody2D getters below need an object with that name to exist.
        return getGameObjectFromName(_name).GetComponent<SpriteRenderer>();
    }
	
	
	/// <summary>
	/// トランスフォーム取得
	/// </summary>
	/// <param name="_name"></param>
    public static Transform getTransformFromName(string _name)
    {
        return getGameObjectFromName(_name).transform;
    }
	
	
	/// <summary>
	/// リジッドボディ2D取得（2D物理）
	/// </summary>
	/// <param name="_name"></param>
    public static Rigidbody2D getRigidBody2DFromName(string _name)
    {
        return getGameObjectFromName(_name).GetComponent<Rigidbody2D>();
        
    }
	
	
	/// <summary>
	/// BGM再生
	/// </summary>
	public static void audioBGM_Play(string _name = "xxxx", float _volume = 0.3f)
	{
		GameObject go = getGameObjectFromName("BGM");
		AudioSource aud = go.GetComponent<AudioSource> ();
		// The clip is loaded from AudioBGM/ plus the name under a Resources folder. Setting loop
		// after Play still applies to the clip now playing.
		aud.clip = Resources.Load<AudioClip> ("AudioBGM/" + _name);
		aud.volume = _volume;
		aud.Play ();
		aud.loop = true;
	}

	
	/// <summary>
	/// SE再生
	/// </summary>
	public static void audioSE_Play(string _name = "xxxx", string _objectName = "SE")
	{
		// If this source is already playing, the effect goes to the object named SE2 instead, so
		// two effects can sound together. SE2 is used whether or not it is busy.
		GameObject go = getGameObjectFromName(_objectName);
		AudioSource aud = go.GetComponent<AudioSource> ();
		
		// 再生中かしらべる
		if (aud.isPlaying == false) {
			// 再生中以外
			aud.clip = Resources.Load<AudioClip> ("AudioSE/" + _name);
			aud.PlayOneShot (aud.clip);
		} else {
			// 再生中
			go = getGameObjectFromName("SE2");
			aud = go.GetComponent<AudioSource> ();
			aud.clip = Resources.Load<AudioClip> ("AudioSE/" + _name);
			aud.PlayOneShot (aud.clip);
		}
	}
	
	
	/// <summary>
	/// SE再生
	/// </summary>
	public static void audioSE_PlayForMessageSE(string _name = "xxxx")
	{
		// Both typewriter components call this on every second character they reveal, unless
		// muteMessageSE is set.
		GameObject go = getGameObjectFromName("SE_cursor");
		AudioSource aud = go.GetComponent<AudioSource> ();
		aud.Stop();
		if (aud.isPlaying == false) {
			// 再生中以外
			aud.clip = Resources.Load<AudioClip> ("AudioSE/" + _name);
			aud.PlayOneShot (aud.clip);
		}
	}


	/// <summary>
	/// 複数スプライト取得
	/// </summary>
	public static Sprite getSpriteFromMultiple(string _fileName = "Sprites/xxx", string _spriteName = "spriteName")
	{
		Sprite[] sprites = Resources.LoadAll<Sprite> (_fileName);
		// Loads every sprite in a sliced sheet and returns the first whose name matches exactly.
		// Array.Find returns null when none matches.
		return System.Array.Find<Sprite>(sprites, (sprite) => sprite.name.Equals(_spriteName));
	}
	
	
	/// <summary>
	/// 単独スプライト取得
	/// </summary>
	public static Sprite getSpriteFromSigle(string _fileName = "Sprites/xxx")
	{
		return Resources.Load<Sprite>(_fileName);
	}
	
	
	/// <summary>
	/// 表示する/しないを切り替える
	/// </summary>
	public static void setSpriteVisibleFromName(string _name, bool _visible)
	{
		GameObject go = getGameObjectFromName(_name);
		SpriteRenderer spr = go.GetComponent<SpriteRenderer>();
		// Showing sets the color to opaque white and hiding sets every channel to zero. Any tint
		// set earlier with setColorFromObjectName is lost either way.
		if(_visible){
			spr.color = new Color(1, 1, 1, 1);
		}
		else{
			spr.color = new Color(0, 0, 0, 0);
		}
	}
	
	
	/// <summary>
	/// 大きさを変えられる
	/// </summary>
	/// <param name="_name"></param>
	/// <param name="_scale"></param>
    public static void setResizeformFromName(string _name, float _scale = 1.0f)
    {
        Transform tf = getTransformFromName(_name);
		// Only x and y are overwritten, so the z scale keeps its value.
		Vector3 scale = tf.localScale;
		scale.x = _scale;
		scale.y = _scale;
		tf.localScale = scale;
    }
	
	
	/// <summary>
	/// スプライトの表示色を指定する
	/// </summary>
	public static void setColorFromObjectName(string _name, Color _color)
	{
        GameObject go = getGameObjectFromName(_name);
        SpriteRenderer spr = go.GetComponent<SpriteRenderer>();
        spr.color = _color;
	}
	
	
	/// <summary>
	/// アニメーター設定
	/// </summary>
	public static void setAnimator(Animator _ani, string _fileName = "Animations/xxx")
	{
		// The loaded controller asset is instantiated, so each animator gets its own copy.
		_ani.runtimeAnimatorController = (RuntimeAnimatorController) Object.Instantiate(Resources.Load(_fileName));
	}

	
	/// <summary>
	/// メッセージが開始できるか
	/// ★オブジェクト名指定必要★
	/// </summary>
	public static bool canStartMessage(string _strObjectName = "MessageWindowLabel")
	{
		// Returns true only when nothing is typing, nothing is waiting and the label has no
		// typewriter component. startMessage makes the first two checks but, for the third,
		// removes a leftover component instead of refusing.
		if (ThisGameGlobal.isMessageSending) {
			return false;
		}
		else if (ThisGameGlobal.isMessageWaiting){
			return false;
		}
		
		GameObject messageObj = getGameObjectFromName(_strObjectName);
		Orig_TypeWriterEffect orig_TypeWriterEffect = messageObj.GetComponent<Orig_TypeWriterEffect>();
		if(orig_TypeWriterEffect == null){
			return true;
		}
		else{
			return false;
		}
	}
	
	/// <summary>
	/// メッセージ開始
	/// ★オブジェクト名指定必要★
	/// </summary>
	public static bool startMessage(string _message = "message", bool _waiting = false, string _strObjectName = "MessageWindowLabel")
	{
		// Refuses while a message is typing or waiting, so a message in progress is never cut off.
		// The power and selection starters skip these checks and replace the running message.
		if (ThisGameGlobal.isMessageSending) {
			return false;
		}
		else if (ThisGameGlobal.isMessageWaiting){
			return false;
		}
		
		GameObject messageObj = getGameObjectFromName(_strObjectName);
		if(messageObj == null){
			Debug.Log("message window not found.");
			return false;
		}
		
		// 存在チェック
		Orig_TypeWriterEffect orig_TypeWriterEffect = messageObj.GetComponent<Orig_TypeWriterEffect>();
		if(orig_TypeWriterEffect != null){
			// Any leftover typewriter is removed before the new one is added, so the new component
			// takes over the label.
			Destroy(orig_TypeWriterEffect);
		}
		
		// 特殊処理
 		if (_message == string.Empty)
		{
			// メッセージなし設定、オブジェクトコンポーネント検索
			UILabel line = messageObj.GetComponent<UILabel>();
			// 特殊処理の場合すぐ空にする
			line.text = _message;
		}

		// Instantiate,AddComponentで動的にコンポーネントを作成する
		else {
			// 処理制御
			ThisGameGlobal.messageForExplain = true;
			
			// コンポーネント追加
			messageObj.AddComponent<Orig_TypeWriterEffect>();
			
			// The new component reads this text and charsPerSecond on its first fixed step, not
			// during AddComponent, so setting them just after the call is in time.
			ThisGameGlobal.mOrigTypeWriterEffectMsg = _message;
			
			
			// メッセージ送り待ちフラグ
			if (_waiting){
				// MessageWindowControl counts this down one per fixed step only after typing has
				// finished, and reads keys once it reaches zero.
				ThisGameGlobal.messageWaitTime = 20;
				ThisGameGlobal.isMessageWaiting = true;
			}
		}
		// Both branches reach this line. An empty message clears the label at once and adds no
		// component, yet still sets speed 60 and returns true. It never sets isMessageWaiting,
		// even when _waiting is true.
		ThisGameGlobal.charsPerSecond = 60;
		return true;
	}
	
	
	/// <summary>
	/// メッセージSE無音
	/// </summary>
	public static bool startMessageMuteSE(string _message = "message", bool _waiting = false, string _strObjectName = "MessageWindowLabel")
	{
		// メッセージ開始
		if(!startMessage(_message, _waiting, _strObjectName)){
			return false;
		}
		
		// 一文字毎のSE再生をオフ、通常はオンの状態に戻る（開始できた時だけ）
		ThisGameGlobal.muteMessageSE = true;
		// The typewriter sets muteMessageSE back to false when it finishes, so the mute covers
		// only this one message.
		return true;
	}
	
	

	/// <summary>
	/// 高速メッセージ開始（文字送り速度１２０）
	/// ★オブジェクト名指定必要★
	/// </summary>
	public static bool startPowerMessage(string _message = "message",int _charsPerSecond = 120, string _strObjectName = "MessageWindowLabel")
	{
		// Unlike startMessage, this makes no sending or waiting check, so a message in progress is
		// replaced. No wait flag or wait time is set.
		GameObject messageObj = getGameObjectFromName(_strObjectName);
		if(messageObj == null){
			Debug.Log("message window not found.");
			return false;
		}
		
		// 存在チェック
		Orig_TypeWriterEffect orig_TypeWriterEffect = messageObj.GetComponent<Orig_TypeWriterEffect>();
		if(orig_TypeWriterEffect != null){
			Destroy(orig_TypeWriterEffect);
		}
		
		// 処理制御
		ThisGameGlobal.messageForExplain = true;
		
		// コンポーネント追加
		messageObj.AddComponent<Orig_TypeWriterEffect>();
		
		ThisGameGlobal.charsPerSecond = _charsPerSecond;
		ThisGameGlobal.mOrigTypeWriterEffectMsg = _message;
		return true;
	}

	/// <summary>
	/// ゲーム開始時高速メッセージ開始（文字送り速度40）
	/// ★オブジェクト名指定必要★
	/// </summary>
	public static bool startPowerMessageForOpening(string _message = "message",int _charsPerSecond = 40, string _strObjectName = "MessageWindowLabel")
	{
		// Same steps as startPowerMessage, except messageForExplain is set to false and the speed
		// defaults to 40.
		GameObject messageObj = getGameObjectFromName(_strObjectName);
		if(messageObj == null){
			Debug.Log("message window not found.");
			return false;
		}
		
		// 存在チェック
		Orig_TypeWriterEffect orig_TypeWriterEffect = messageObj.GetComponent<Orig_TypeWriterEffect>();
		if(orig_TypeWriterEffect != null){
			Destroy(orig_TypeWriterEffect);
		}
		
		// 処理制御
		ThisGameGlobal.messageForExplain = false;
		
		// コンポーネント追加
		messageObj.AddComponent<Orig_TypeWriterEffect>();
		
		ThisGameGlobal.charsPerSecond = _charsPerSecond;
		ThisGameGlobal.mOrigTypeWriterEffectMsg = _message;
		return true;
	}

	/// <summary>
	/// 高速メッセージSE無音
	/// </summary>
	public static bool startPowerMessageMuteSE(string _message = "message",int _charsPerSecond = 120, string _strObjectName = "MessageWindowLabel")
	{
		// startPowerMessage sets this flag again. This line only has an effect when that call
		// returns early because the label is missing.
		ThisGameGlobal.messageForExplain = true;


		// メッセージ開始
		if(!startPowerMessage(_message, _charsPerSecond, _strObjectName)){
			return false;
		}
		
		// 一文字毎のSE、高速送り設定（開始できた時だけ）
		ThisGameGlobal.muteMessageSE = true;
		return true;
	}

	
	
	/// <summary>
	/// 選択肢メッセージ開始
	/// ★オブジェクト名指定必要★
	/// </summary>
	public static bool startSelectionMessage(string _message = "message", string _strObjectName = "MessageWindowLabel")
	{
		// Replaces any running message like startPowerMessage, but leaves messageForExplain as it
		// was and fixes the speed at 70.
		GameObject messageObj = getGameObjectFromName(_strObjectName);
		if(messageObj == null){
			Debug.Log("message window not found.");
			return false;
		}

		// 存在チェック
		Orig_TypeWriterEffect orig_TypeWriterEffect = messageObj.GetComponent<Orig_TypeWriterEffect>();
		if(orig_TypeWriterEffect != null){
			Destroy(orig_TypeWriterEffect);
		}

		// コンポーネント追加
		messageObj.AddComponent<Orig_TypeWriterEffect>();
		
		// 文字送り速度（コンポーネントは開始時にここから読む）
		ThisGameGlobal.charsPerSecond = 70;
		
		ThisGameGlobal.mOrigTypeWriterEffectMsg = _message;
		return true;
	}
	
	
	
	
	/// <summary>
	/// スピーチ生成
	/// </summary>
	public static bool createSpeech(Vector2 _position, string _message, string _PrefabFile = "Prefabs/SpeechLabel")
	{
		// Refuses while a message is typing, waiting or showing a selection. On success it sets
		// isMessageWaiting itself, which makes later calls refuse while that flag stays set.
		if (ThisGameGlobal.isMessageSending) {
			return false;
		}
		else if (ThisGameGlobal.isMessageWaiting){
			return false;
		}
		else if (ThisGameGlobal.isMessageSelection){
			return false;
		}

		// 文字コピー
		ThisGameGlobal.mOrigTypeWriterEffectSpeech = _message;
		
		ThisGameGlobal.messageForExplain = false;
		
		GameObject prefab = (GameObject)Resources.Load(_PrefabFile);
		Object newObject = Object.Instantiate(prefab, _position, Quaternion.identity);

        // The counter is incremented first, so each bubble gets a new numbered name, such as
        // SpeechLabel7 after six earlier increments. That lets the name lookup below find this
        // object.
        ThisGameGlobal.enemyNumberSeq++;
        newObject.name = "SpeechLabel" + ThisGameGlobal.enemyNumberSeq.ToString();
		
		
		// オブジェクトグループに追加
        GameObject MessageListGroup = getGameObjectFromName("MessageList");
        Transform MessageListGroupTransform = MessageListGroup.transform;
		
        GameObject go = getGameObjectFromName(newObject.name);
        go.transform.parent = MessageListGroupTransform;
	
		// The speech typewriter reads mOrigTypeWriterEffectSpeech, set above. Its speed is
		// whatever ThisGameGlobal.charsPerSecond was last set to, because this method does not set
		// it.
		go.AddComponent<Orig_TypeWriterEffectSpeech>();

		// ★スピーチ調整
		// スピーチ開始位置調整
		int lineSize = getLineSize(_message);
		int messageWidth = getMessageWidth(_message);
		
		Transform tf_messageWindow_0 = getTransformFromName("MessageWindow_0");
		Transform tf_messageWindow_1 = getTransformFromName("MessageWindow_1");
		Transform tf_speechWait = getTransformFromName("SpeechWait");
		
		Vector2 newPos_0 = tf_messageWindow_0.position;
		Vector3 newSca_0 = tf_messageWindow_0.localScale;
		Vector2 newPos_1 = tf_messageWindow_1.position;
		Vector3 newPos_Wait = tf_speechWait.position;

		Vector2 transformPosition = _position;
		// Up to 8 characters the bubble keeps its base width. Each extra character adds 0.35 to
		// the x scale, 0.06875 to the x offset and 0.13 to the icon x. For example, width 12 gives
		// a scale of 3.3 + 1.4 = 4.7, an offset of x + 0.875 and an icon at x + 1.92.
		if(messageWidth <= 8){
			newPos_0.x = transformPosition.x + 0.6f;
			newSca_0.x = 3.3f;			// 幅が伸びる
			newPos_1.x = transformPosition.x + 0.6f;
			newPos_Wait.x = transformPosition.x + 1.35f;
		}
		else{
			newPos_0.x = transformPosition.x + 0.6f + 0.06875f * (messageWidth - 8);
			newSca_0.x = 3.3f + 0.35f * (messageWidth - 8);			// 幅が伸びる
			newPos_1.x = transformPosition.x + 0.6f;
			newPos_Wait.x = transformPosition.x + 1.4f + 0.13f * (messageWidth - 8);
		}
		
		// Only 1 to 3 lines have cases. With more lines, every y keeps its current value while x
		// is still updated.
		switch(lineSize){
		case 1:
			newPos_0.y = transformPosition.y - 0.05f;
			newSca_0.y = 2.7f;			// 高さ
			
			newPos_1.y = transformPosition.y - 0.1f;
			
			newPos_Wait.y = transformPosition.y - 0.1f;
			break;
		case 2:
			newPos_0.y = transformPosition.y;
			newSca_0.y = 3.3f;			// 高さ
			
			newPos_1.y = transformPosition.y - 0.1f;
			
			newPos_Wait.y = transformPosition.y - 0.1f;
			break;
		case 3:
			newPos_0.y = transformPosition.y + 0.05f;
			newSca_0.y = 3.9f;			// 高さ
			
			newPos_1.y = transformPosition.y - 0.1f;
			
			newPos_Wait.y = transformPosition.y - 0.1f;
			break;
		}

		
		// フキダシ更新
		tf_messageWindow_0.position = newPos_0;
		tf_messageWindow_0.localScale = newSca_0;
		tf_messageWindow_1.position = newPos_1;
		tf_speechWait.position = newPos_Wait;
		
		// 待機時間、スピーチフラグ
		ThisGameGlobal.messageWaitTime = 30;
		ThisGameGlobal.isMessageWaiting = true;
		ThisGameGlobal.isSpeechWaiting = true;

		return true;
	}
	
	
	
	/// <summary>
	/// 選択スピーチ生成
	/// </summary>
	public static bool createSelectionMessage(Vector2 _position, string _message, string _PrefabFile = "Prefabs/SpeechLabel")
	{
		// Selection is flagged only after a successful speech. That flag makes
		// MessageWindowControl skip the icon animation and keep the wait icon hidden.
		bool isSuccess = createSpeech(_position, _message, _PrefabFile);
		if(isSuccess){
			ThisGameGlobal.isMessageSelection = true;
		}
		return isSuccess;
    }


    /// <summary>
    /// スピーチ表示座標取得
    /// </summary>
	public static Vector2 getSpeechPositionFromTransform(Transform _tf, float _x = 0.0f, float _y = 0.7f)
	{
		// Copying the position into a Vector2 drops z. The default offsets place a speech 0.7
		// units above the transform.
		Vector2 _vec = _tf.position;
		_vec.x += _x;
		_vec.y += _y;
		
		return _vec;
	} 
	
	
	/// <summary>
	/// アイテムドロップ座標取得
	/// </summary>
	public static Vector2 getDropItemDropPositionFromTransform(Transform _tf, float _x = 0.1f, float _y = -0.2f)
	{
		Vector2 _vec = _tf.position;
		_vec.x += _x;
		_vec.y += _y;
		
		return _vec;
	} 
	
	
	
	/// <summary>
	/// スピーチサイズ取得。
	/// 改行された回数で判断。
	/// </summary>
	public static int getLineSize(string _str)
	{
		// Counts newline characters plus one: "a\nb" gives 2, an empty string gives 1, and a
		// trailing newline adds one more line.
		int lineSize = 1;
		for (int s = 0; s < _str.Length; s++) 
		{
		    //文字列から一文字切り取る
			char ch = _str[s];
		    
		    //一文字が「改行」だったら
		    if (ch == '\n'){
		        lineSize++;
			}
		}
		
		return lineSize;
	}


	/// <summary>
	/// スピーチ横幅取得。
	/// 文字数で判断
	/// </summary>
	public static int getMessageWidth(string _str)
	{
		// Returns the longest run of characters between newlines: "ab\ncde" gives 3 and an empty
		// string gives 0. Each UTF-16 character counts as one, whatever its displayed width.
		int width = 0;
		int maxWidth = 0;
		
		for (int s = 0; s < _str.Length; s++) 
		{
		    //文字列から一文字切り取る
		    char ch = _str[s];
		    //一文字が「改行」だったら
		    if (ch == '\n'){
				if(maxWidth < width){
					maxWidth = width;
				}
				width = 0;
			}
			else{
				width++;
			}
		}
		
		if(maxWidth < width){
			maxWidth = width;
		}
		
		return maxWidth;
	}
	
	
	/// <summary>
	/// マジ生成
	/// </summary>
	public static void createMagic(Vector3 _pos, bool _useFruit, string _PrefabFile = "Prefabs/magic")
	{
		GameObject prefab = (GameObject)Resources.Load(_PrefabFile);
		Object newObject = Object.Instantiate(prefab, _pos, Quaternion.identity);
		newObject.name = "skillMagic";
		
		// 処理外の実を食べた
		if (_useFruit) {
			Skill_update sUpdate = getGameObjectFromName(newObject.name).GetComponent<Skill_update>();
			sUpdate.isMagicFruit = true;
		}
	}
	
	
	/// <summary>
	/// ダメージ生成
	/// </summary>
	public static void createDamageHit(Vector3 _pos, string _PrefabFile = "Prefabs/effect_hit")
	{
		GameObject prefab = (GameObject)Resources.Load(_PrefabFile);
		Object.Instantiate(prefab, _pos, Quaternion.identity);
	}
	
	
	/// <summary>
	/// 音鳴らすやつ生成
	/// </summary>
	public static void createAudio(string _PrefabFile = "Prefabs/AudioGroup")
	{
		GameObject prefab = (GameObject)Resources.Load(_PrefabFile);
		Object newObject = Object.Instantiate(prefab, new Vector3(0, 0, 0), Quaternion.identity);
		newObject.name = "AudioGroup";
	}
	
	
	/// <summary>
	/// 鳥頭アイコン作成
	/// </summary>
	public static void createSelectReturnToTitle(string _PrefabFile = "Prefabs/Return2TitleS")
	{
		GameObject prefab = (GameObject)Resources.Load(_PrefabFile);
		Object newObject = Object.Instantiate(prefab, new Vector3(0f, 0.5f, 0), Quaternion.identity);
		newObject.name = "Return2TitleS";
	}
	
	
	/// <summary>
	/// トライ失敗した場合が使う
	/// </summary>
	public static void createFailedToSelectRetry(string _PrefabFile = "Prefabs/TimeUpControl")
	{
		GameObject prefab = (GameObject)Resources.Load(_PrefabFile);
		Object newObject = Object.Instantiate(prefab, new Vector3(0f, 0.0f, 0), Quaternion.identity);
		newObject.name = "TimeUpControl";
	}
	
	
	/// <summary>
	/// 操作説明
	/// </summary>
	public static void createDisplayHowToPlay(string _PrefabFile = "Prefabs/HowToPlay")
	{
		GameObject prefab = (GameObject)Resources.Load(_PrefabFile);
		Object newObject = Object.Instantiate(prefab, new Vector3(0f, 0.0f, -8), Quaternion.identity);
		newObject.name = "HowToPlay";
	}
	
	
	/// <summary>
	/// フェードインアウト作成、黒い壁
	/// </summary>
	public static void createFadeInOutBG(string _PrefabFile = "Prefabs/BlackWall")
	{
		GameObject prefab = (GameObject)Resources.Load(_PrefabFile);
		Object newObject = Object.Instantiate(prefab, new Vector3(0f, 0.0f, -8), Quaternion.identity);
		newObject.name = "FadeInOutBG";
	}

	
	/// <summary>
	/// ダッシュタイマー作成
	/// </summary>
	public static void createDashTimer(string _PrefabFile = "Prefabs/DashTimer")
	{
		GameObject prefab = (GameObject)Resources.Load(_PrefabFile);
		// Spawned off screen, then moved 0.5 above ThisGameGlobal.rumia_tf. Assigning a Vector2
		// sets z to 0, replacing the -8 used at spawn.
		Object newObject = Object.Instantiate(prefab, new Vector3(-10f, -10f, -8), Quaternion.identity);
		newObject.name = "DashTimerUpdate";
		
        Transform tf = getGameObjectFromName(newObject.name).GetComponent<Transform>();
		tf.position = new Vector2(ThisGameGlobal.rumia_tf.position.x, (ThisGameGlobal.rumia_tf.position.y + 0.5f));
	}

	
	/// <summary>
	/// 削除時ボタン。（チュートリアル用）
	/// </summary>
	public static void changeEnable2StartButton(string _objectName = "retryButton")
	{
		RetryButton retryButton = getGameObjectFromName(_objectName).GetComponent<RetryButton>();
		retryButton.changeEnable2StartButton ();
	}
	
	
	/// <summary>
	/// タイトルへ戻る
	/// </summary>
	public static void return2Title()
	{
		string[] destroyList = {
			"Stage001_A",
			"Stage001_B",
			"Stage001_C",
			"Stage002_A",
			"Stage002_B",
			"Stage002_C",
			"Stage003_A",
			"Stage003_B",
			"Stage003_C",
			"Stage004_A",
			"Stage004_B",
			"Stage004_C",
			"Stage005_A",
			"Stage005_B",
			"Stage005_C",
			"Main Camera",
			"Return2TitleS",
			"GameScene_U",
			"CharacterRumia",
			"Character_Cecil"	// 処理外です
		};
		
		// Names that are missing or inactive are skipped. Then the title scene is loaded
		// additively, on top of whatever objects remain.
		for(int i=0; i<destroyList.Length; i++) {
			GameObject go = getFindGameObjectFromName(destroyList[i]);
			if (go) {
				Destroy(go);
			}
		}

        Application.LoadLevelAdditive("title");
	}
	
	
	/// <summary>
	/// トランスフォーム更新
	/// </summary>
    public static void setTransformFromName(string _name, Vector2 _vec)
    {
        Transform tf = getTransformFromName(_name);
        tf.position = _vec;
	}
	
	
	/// <summary>
	/// データ退避
	/// </summary>
	public static void saveData(){
		// Five best-time integers and five treasure flags, stored as 1 or 0, are saved under fixed
		// keys. loadData must use the same keys and array indices.
		PlayerPrefs.SetInt("isBestTime_001", ThisGameGlobal.isBestTime_001);
		PlayerPrefs.SetInt("isBestTime_002", ThisGameGlobal.isBestTime_002);
		PlayerPrefs.SetInt("isBestTime_003", ThisGameGlobal.isBestTime_003);
		PlayerPrefs.SetInt("isBestTime_004", ThisGameGlobal.isBestTime_004);
		PlayerPrefs.SetInt("isBestTime_005", ThisGameGlobal.isBestTime_005);
		PlayerPrefs.SetInt("isTresureItem001", convertBool2Int(ThisGameGlobal.isGetTresureItems[0]));
		PlayerPrefs.SetInt("isTresureItem002", convertBool2Int(ThisGameGlobal.isGetTresureItems[1]));
		PlayerPrefs.SetInt("isTresureItem003", convertBool2Int(ThisGameGlobal.isGetTresureItems[2]));
		PlayerPrefs.SetInt("isTresureItem004", convertBool2Int(ThisGameGlobal.isGetTresureItems[3]));
		PlayerPrefs.SetInt("isTresureItem005", convertBool2Int(ThisGameGlobal.isGetTresureItems[4]));
	}

	/// <summary>
	/// データ一時読込
	/// </summary>
	public static void loadData(){
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run loads zero times and no
		// treasures.
		ThisGameGlobal.isBestTime_001 = PlayerPrefs.GetInt("isBestTime_001");
		ThisGameGlobal.isBestTime_002 = PlayerPrefs.GetInt("isBestTime_002");
		ThisGameGlobal.isBestTime_003 = PlayerPrefs.GetInt("isBestTime_003");
		ThisGameGlobal.isBestTime_004 = PlayerPrefs.GetInt("isBestTime_004");
		ThisGameGlobal.isBestTime_005 = PlayerPrefs.GetInt("isBestTime_005");
		ThisGameGlobal.isGetTresureItems[0] = convertInt2Bool(PlayerPrefs.GetInt("isTresureItem001"));
		ThisGameGlobal.isGetTresureItems[1] = convertInt2Bool(PlayerPrefs.GetInt("isTresureItem002"));
		ThisGameGlobal.isGetTresureItems[2] = convertInt2Bool(PlayerPrefs.GetInt("isTresureItem003"));
		ThisGameGlobal.isGetTresureItems[3] = convertInt2Bool(PlayerPrefs.GetInt("isTresureItem004"));
		ThisGameGlobal.isGetTresureItems[4] = convertInt2Bool(PlayerPrefs.GetInt("isTresureItem005"));
	}
	
	/// <summary>
	/// データ変換：BOOL→int
	/// </summary>
	public static int convertBool2Int(bool _bool)
	{
		if (_bool) {
			return 1;
		}
		else{
			return 0;
		}
	}
	
	/// <summary>
	/// データ変換：int→BOOL
	/// </summary>
	public static bool convertInt2Bool(int _int)
	{
		// Any nonzero value maps to true, so only 0 reads as false.
		if (_int == 0) {
			return false;
		}
		else{
			return true;
		}
	}	
}
