/*
 * Spawns floors, obstacle rows and item pairs above the player as it climbs. Each frame, Update
 * turns the player's height into a stage number. For every stage passed since LastGeneratedStage,
 * it builds that stage's contents once and then records the new stage.
 */
using UnityEngine;

public class FloorGenerate : MonoBehaviour {
	
	public GameObject ObstacleLayer;	//障害物のプレハブ
	public GameObject FloorTemplate;	//床のプレハブ
	public GameObject Item;				//アイテムのプレハブ
	public GameObject BadItem;			//ボムのプレハブ
	int LastGeneratedStage = 1;			//床を生成した階層を記憶しておくための変数
	GameObject player;					//プレイヤーのオブジェクトを取得
	float spriteScale;					//床のスプライトの大きさを補正するための変数
	
	//プレイヤーのオブジェクトを取得
	void Start () {
		player = GameObject.Find("Player");
	}
	
	//フレームごとの処理
	void Update () {
		//現在位置に応じて障害物、床を配置する
		//プレイヤーの現在の高さ
		float height = player.transform.position.y;
		//生成床を計算
		int Stage = ((int)(height+500))/200;
		//階層上昇時、床を生成
		if(Stage > LastGeneratedStage) {
			//生成した床-到達階層
			for(int i = LastGeneratedStage; i < Stage; i++) {
				//床を生成
				Instantiate(FloorTemplate,new Vector3(0,i*200,0),Quaternion.identity);
				//障害物群をINSTANTIATE
				int Generator = Stage+1;
				//それぞれ一つのINSTANTIATE
				for(int j = 0; j <  Generator; j++){
					// With Stage 4, Generator is 5, so j runs 0..4 and the rows sit at i*200+40,
					// +45, +50, +55 and +60.
					Instantiate(ObstacleLayer,new Vector3(0,i*200+45+5*(j-1),0),Quaternion.identity);
				}
				//アイテム配置(二個まで)
				if(Generator >= 4) {
					// Five lanes map through (pos-2)*22 to x = -44, -22, 0, 22 and 44.
					int ItemPosition = Random.Range(0,5);
					Instantiate(Item,new Vector3((ItemPosition-2)*22,i*200+45+10,0),Quaternion.identity);
					int BadItemPosition = Random.Range(0,5);
					// Redraws until the bomb lane differs from the item lane, so the two never
					// share a lane.
					while(BadItemPosition==ItemPosition){
						BadItemPosition = Random.Range(0,5);
					}
					Instantiate(BadItem,new Vector3((BadItemPosition-2)*22,i*200+45+10,0),Quaternion.identity);
				}
			}
			//生成階層を更新
			LastGeneratedStage = Stage;
		}
	}
	
	//指定値を除いた乱数を返す
	private int randomIntExcept(int min, int max, int except)
	{
		int result = Random.Range(min, max - 1);
		if(result >= except) result++;
		return result;
	}
}
