using UnityEngine;

/// <summary>
/// Enemy life. Shots holding BalaDamage take their damage off; at 0 the enemy reports its death
/// to its wave and goes back to the pool. A boss ("Bosses" tag) loses the level's boss life instead.
/// </summary>
public class BaseVida : MonoBehaviour {
	public int mivida;
	public AgitaCam miZumba;
	Enemy miEnemy;

	/// <summary>
	/// A wave enemy takes its wave's life, a single one its own.
	/// </summary>
	public void Init(Enemy e){
		miEnemy = e;
		if (e.myWave != null){
			mivida = e.myWave.suvida;
		} else {
			mivida = e.mivida;
		}
	}

	void OnDisable(){
		miEnemy = null;
	}

	void OnTriggerEnter(Collider otro){
		BalaDamage bala = otro.GetComponent<BalaDamage>();
		if (bala == null){
			return;
		}
		if (gameObject.tag == "Bosses"){
			InvocaLevel.lifeJefe -= bala.Damage;
			if (InvocaLevel.lifeJefe <= 0){
				gameObject.SetActive(false);
			}
			return;
		}
		mivida -= bala.Damage;
		if (mivida <= 0){
			InvocaLevel.milastPos = transform.position;
			if (miZumba != null){
				miZumba.Agita();
			}
			if (miEnemy != null && miEnemy.myWave != null){
				miEnemy.OnDead();
			}
			gameObject.SetActive(false);
		}
	}
}
