/*
 * Keeps one fader object alive across scene loads that darkens the screen, loads a named scene,
 * then lightens it again. LoadLevel starts the TransScene coroutine, which sets isFading and steps
 * fadeAlpha each frame; OnGUI reads both on every GUI pass and draws a full-screen black overlay
 * only while a fade is running.
 */
using UnityEngine;
using System.Collections;

public class FadeManager : SingletonMonoBehaviour<FadeManager>
{
	// 黒テクスチャ用変数
	Texture2D blackTexture;
	
	// アルファ値変数
	float fadeAlpha;
	
	// フェード中かどうか
	bool isFading;
	
	public void Awake()
	{
		if(this != Instance){
			Destroy(this);
			return;
		}
			
		DontDestroyOnLoad(gameObject);
		
		blackTexture = new Texture2D(32,32,TextureFormat.RGB24,false);
		blackTexture.ReadPixels(new Rect(0,0,32,32),0,0,false);
		blackTexture.SetPixel(0,0,Color.white);
		blackTexture.Apply();
	}

	// オブジェクトの描画
	public void OnGUI()
	{
		// フェード中ではない場合処理を抜ける
		if( !isFading ) {
			return;
		}
		
		// アルファ値を更新する
		GUI.color = new Color(0f,0f,0f,fadeAlpha);
		
		// 黒テクスチャを描画する
		GUI.DrawTexture(new Rect(0, 0 , Screen.width , Screen.height), blackTexture );
	}
	
	/*
		fade:LoadLevel(シーン名,2秒かけてフェードアウトイン);
		を実行するとフェードアウト→指定シーンロード→フェードイン
		が実行され中央時にシーン遷移する。
	*/
	
	// フェード開始関数
	// シーン名、フェードアウトにかかる時間を指定する
	
	public void LoadLevel(string scene , float interval)
	{
		// コルーチンを開始する
		StartCoroutine( TransScene(scene, interval));
	}
	
	/*
	シーン遷移コルーチン。
	・フェード処理（フェードアウト）
	・シーン遷移
	・フェード処理（フェードイン）
	の処理を一連の流れで行っている。
	*/
	private IEnumerator TransScene(string scene , float interval)
	{
		// フェード中にする
		isFading = true;
		
		// 経過時間
		float time = 0;
		
		// フェードアウト
		while( time <= interval )
		{
			// time/interval climbs from 0 toward 1, so with interval 2 and time 1 the alpha is
			// 0.5; the loop stops once time passes interval, so the last alpha drawn can be just
			// under 1.
			fadeAlpha = Mathf.Lerp( 0f , 1f , time / interval );
			time += Time.deltaTime;
			yield return 0;
		}
		
		// シーン切り替え
		Application.LoadLevel(scene);
		
		// フェードイン
		time = 0f;
		// This still runs after the scene change because the object is kept across loads, so the
		// new scene appears dark and then fades in.
		while( time <= interval )
		{
			fadeAlpha = Mathf.Lerp( 1f , 0f , time / interval );
			time += Time.deltaTime;
			yield return 0;
		}
		
		// フェード終了
		isFading = false;
	}
}
