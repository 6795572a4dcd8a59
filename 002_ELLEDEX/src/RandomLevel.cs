using UnityEngine;
using System.Collections;
using ELLEDEX.Utils;

/// <summary>
/// The level: lines of platforms under `plateforms`, each one below the last by GameManager's pattern_dY
/// values. A line is a Plateform holding a ListSmallPlateformes of pieces on each side of its hole. Lines
/// are added a screen ahead of the camera and given back to the Spawner once a screen above it.
/// </summary>
public class RandomLevel : MonoBehaviour
{
	public static RandomLevel instance;
	public GameObject plateforms;
	public GameObject plateformPrefab;
	public GameObject listPrefab;
	public GameObject smallPrefab;
	public int nbSmallPlateformes;
	public int holeSize;

	void Awake()
	{
		instance = this;
		// About the lines of two screens.
		Spawner.InitPrefab(plateformPrefab, 10);
		Spawner.InitPrefab(listPrefab, 20);
		Spawner.InitPrefab(smallPrefab, 10 * nbSmallPlateformes);
	}

	void Update()
	{
		float cameraY = CameraGoDown.instance.transform.position.y;
		float screen = 2 * CameraGoDown.instance.camera.orthographicSize;
		while(plateforms.transform.childCount == 0 || lastLine().position.y > cameraY - screen) {
			addANewLine(false);
		}
		Transform first = plateforms.transform.GetChild(0);
		if(first.position.y > cameraY + screen) {
			StartCoroutine(DestroyPlateform2(first.GetComponent<Plateform>(), false));
		}
	}

	Transform lastLine()
	{
		return plateforms.transform.GetChild(plateforms.transform.childCount - 1);
	}

	/// <summary>
	/// Adds one line below the lowest one (below the camera when there is none). A safe line has no
	/// enemy: the bomb and superman rebuild the level with those.
	/// </summary>
	public void addANewLine(bool safe)
	{
		GameManager gm = GameManager.instance;
		float percent = gm.getPercentTime();
		float y = plateforms.transform.childCount == 0 ? CameraGoDown.instance.transform.position.y : lastLine().position.y;
		y -= Mathf.Lerp(gm.pattern_dYStart, gm.pattern_dYEnd, percent) + Random.value * gm.pattern_dYRandomDiff;

		Plateform p = Spawner.Instantiate(plateformPrefab).GetComponent<Plateform>();
		p.transform.parent = plateforms.transform;
		p.transform.position = new Vector3(0, y, 0);
		p.plateformes.Clear();
		p.coins.Clear();
		p.playerForSuperManDestruction = null;
		p.bonus = false;
		p.bonusGO.SetActive(false);
		float matRoll = Random.value;
		if(matRoll < Mathf.Lerp(gm.pattern_percentGluanteStart, gm.pattern_percentGluanteEnd, percent)) p.mat = GlobalEnums.Mat.Gluante;
		else if(matRoll < Mathf.Lerp(gm.pattern_percentNormalAndGluanteCumulatedStart, gm.pattern_percentNormalAndGluanteCumulatedEnd, percent)) p.mat = GlobalEnums.Mat.Normale;
		else p.mat = GlobalEnums.Mat.Glace;

		int hole = Random.Range(0, nbSmallPlateformes - holeSize + 1);
		addList(p, 0, hole);
		addList(p, hole + holeSize, nbSmallPlateformes);

		if(Random.value < gm.percentRandomCoins) {
			Coin coin = addOnAPiece(p, PatternGenerator.instance.coinPrefab).GetComponent<Coin>();
			coin.Init(GlobalEnums.Obj.Coin, p);
			p.coins.Add(coin);
		}
		// At most one bonus a line, each kind by its chance.
		float bonusRoll = Random.value;
		GlobalEnums.Obj[] kinds = { GlobalEnums.Obj.Timer, GlobalEnums.Obj.SpeedUp, GlobalEnums.Obj.Clone, GlobalEnums.Obj.Magnet };
		float[] chances = { gm.percentRandomTimer, gm.percentRandomSpeedUp, gm.percentRandomClone, gm.percentRandomMagnet };
		for(int i = 0; i < kinds.Length && !p.bonus; i++) {
			bonusRoll -= chances[i];
			if(bonusRoll < 0) addBonus(p, PatternGenerator.instance.coinPrefab).GetComponent<Coin>().Init(kinds[i], p);
		}
		if(!p.bonus && bonusRoll < gm.percentRandomBomb) {
			addBonus(p, PatternGenerator.instance.bombPrefab);
		}
		if(!safe && Random.value < Mathf.Lerp(gm.percentRandomEnnemiesBegin, gm.percentRandomEnnemiesEnd, percent)) {
			addOnAPiece(p, PatternGenerator.instance.ennemiPrefab);
		}
	}

	void addList(Plateform p, int from, int to)
	{
		if(from >= to) return;
		ListSmallPlateformes list = Spawner.Instantiate(listPrefab).GetComponent<ListSmallPlateformes>();
		list.transform.parent = p.transform;
		list.transform.localPosition = Vector3.zero;
		// A superman dive moved it to the Empty layer and a bomb turned its collider off.
		list.gameObject.layer = listPrefab.layer;
		list.collider2D.enabled = true;
		// Its box spans its pieces, each one unit wide.
		BoxCollider2D box = list.GetComponent<BoxCollider2D>();
		box.size = new Vector2(to - from, box.size.y);
		box.offset = new Vector2((from + to - nbSmallPlateformes) * 0.5f, 0);
		list.smallPlateformes.Clear();
		for(int i = from; i < to; i++) {
			SmallPlateforme small = Spawner.Instantiate(smallPrefab).GetComponent<SmallPlateforme>();
			small.transform.parent = list.transform;
			small.transform.localPosition = new Vector3(i - (nbSmallPlateformes - 1) * 0.5f, 0, 0);
			small.explodedSuperMan = false;
			list.smallPlateformes.Add(small);
		}
		p.plateformes.Add(list);
	}

	GameObject addOnAPiece(Plateform p, GameObject prefab)
	{
		ListSmallPlateformes list = p.plateformes[Random.Range(0, p.plateformes.Count)];
		GameObject g = Spawner.Instantiate(prefab);
		g.transform.parent = p.transform;
		g.transform.position = list.smallPlateformes[Random.Range(0, list.smallPlateformes.Count)].transform.position + Vector3.up;
		return g;
	}

	/// <summary>
	/// The line's bonusGO is where a bubble touches its bonus: it stands on a piece and holds the bonus,
	/// which is given back to the Spawner when taken or with the line.
	/// </summary>
	GameObject addBonus(Plateform p, GameObject prefab)
	{
		GameObject g = addOnAPiece(p, prefab);
		p.bonusGO.SetActive(true);
		// A bomb turned its collider off.
		p.bonusGO.collider2D.enabled = true;
		p.bonusGO.transform.position = g.transform.position;
		g.transform.parent = p.bonusGO.transform;
		p.bonus = true;
		return g;
	}

	/// <summary>Adds n lines.</summary>
	public void createAPattern(bool safe, int n)
	{
		for(int i = 0; i < n; i++) {
			addANewLine(safe);
		}
	}

	public void prepareClone(GameObject clone)
	{
		PlayerControl pc = clone.GetComponent<PlayerControl>();
		pc.bomb = false;
		pc.magnetEnd = 0;
		pc.goSuperMan(false);
		pc.pausePhysic(false, true);
		// A bubble lost during a superman dive kept its collider off.
		clone.collider2D.enabled = true;
	}

	public void clearAllThreads(bool all)
	{
		StopAllCoroutines();
	}

	/// <summary>
	/// Takes the line out of the level and gives its bonus back to the Spawner at once, then its pieces,
	/// coins, enemies and the explosions kept on its pieces: all at once, or one list per frame.
	/// </summary>
	public IEnumerator DestroyPlateform2(Plateform p, bool atOnce)
	{
		p.transform.parent = null;
		if(p.bonus) {
			p.bonus = false;
			Spawner.Destroy(p.bonusGO.transform.GetChild(0).gameObject);
		}
		foreach(ListSmallPlateformes list in p.plateformes) {
			if(!atOnce) yield return null;
			foreach(SmallPlateforme small in list.smallPlateformes) {
				foreach(GameObject explosion in small.explosions) {
					if(explosion.transform.parent == small.transform) Spawner.Destroy(explosion);
				}
				small.explosions.Clear();
				Spawner.Destroy(small.gameObject);
			}
			Spawner.Destroy(list.gameObject);
		}
		foreach(Coin coin in p.coins) {
			PatternGenerator.instance.coins.Remove(coin);
			Spawner.Destroy(coin.gameObject);
		}
		foreach(Ennemi e in p.GetComponentsInChildren<Ennemi>()) {
			Spawner.Destroy(e.gameObject);
		}
		Spawner.Destroy(p.gameObject);
	}

	/// <summary>Fades out the enemies of the screen below the lowest bubble.</summary>
	public void removeEnnemiesOnNextPlateforms()
	{
		float y = GameManager.instance.player.position.y;
		foreach(Ennemi e in plateforms.GetComponentsInChildren<Ennemi>()) {
			float dy = y - e.transform.position.y;
			if(dy > 0 && dy < 2 * CameraGoDown.instance.camera.orthographicSize) e.fadeOut();
		}
	}
}
