using UnityEngine;

public class Manager : MonoBehaviour
{
	public static Manager instance;

	public float startExpEnough;
	[HideInInspector] public bool isSpawnBoss, isRevive;
	public Transform characterTF;
	public StickMan player1;
	public EnemyController enemy;
	public float damageEnemy, hpEnemy;
	public ScriptableObjectDataBoss dataBoss;

	void Awake()
	{
		instance = this;
	}

	public void RespawnStickManEnemy(int idPostion, Vector2 position, bool isMove)
	{
		SpawnEnemy(idPostion, position, isMove).OnStart(damageEnemy, hpEnemy);
	}

	public void SpawnStickManBoss(int idPostion, Vector2 position, bool isMove)
	{
		Boss1 boss = dataBoss.listBosses[Mathf.Clamp(GameController.instance.level - 1, 0, dataBoss.listBosses.Count - 1)];
		SpawnEnemy(idPostion, position, isMove).OnStart(boss.damage, boss.hp);
	}

	EnemyController SpawnEnemy(int idPostion, Vector2 position, bool isMove)
	{
		EnemyController stickMan = Instantiate(enemy, characterTF);
		if (isMove)
		{
			PostionEnemy range = stickMan.postionEnemys[idPostion];
			position = new Vector2(Random.Range(range.minXAndY.x, range.maxXAndY.x), Random.Range(range.minXAndY.y, range.maxXAndY.y));
		}
		stickMan.transform.position = position;
		stickMan.idPostion = idPostion;
		stickMan.isMove = isMove;
		return stickMan;
	}
}
