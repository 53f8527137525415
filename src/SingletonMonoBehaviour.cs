/*
 * Base class that gives each subclass T a static instance found lazily. The first read of Instance
 * searches the scene for an object of type T and caches it. If none exists, it logs an error and
 * returns null, and the next read searches again.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance; //singletonにしたいClassを入れる

	//staticなInstanceプロパティ.他クラスはこのプロパティを通し、Instanceを取得する
	public static T Instance {
		get {
			if (instance == null) {
				//SingletonMonoBehaviourクラスのインスタンスを探す. public staticだと複数インスタンスあった場合の判別ができない為privateにする
				instance = (T)FindObjectOfType (typeof(T)); 

				//旧バージョンはInStantiate()で確実にインスタンスを1つ作っていた為ここで保障する必要はなかったようだが、
				//現在のFind処理ではアプリケーション起動時に確実なインスタンスの確保はできている保証はない
				if (instance == null) {
					Debug.LogError (typeof(T) + "is nothing");
				} 
			}
			
			return instance;
		}
	}
}
