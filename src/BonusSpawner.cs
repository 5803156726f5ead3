using UnityEngine;

public class BonusSpawner : MonoBehaviour

{	public static BonusSpawner Instance;

	public Bonus dna;
	public Bonus fusion;

	public float autoCollectTime = 5f;

	void Awake()
	{
		Instance = this;
	}

	public void Spawn(Monster m,Monster self)
	{
		// roll is an integer from 0 to 99.
		int roll = Random.Range(0, 100);
		
		// Fusion drops when roll is at most the numeric type plus 5. Type 0 gives fusion on 0 to 5, a
		// 6% chance.
		Bonus prefab = (m.info.type) + 5 >= roll ? fusion : dna;
		Bonus bonus = Instantiate(prefab, m.transform.position, m.transform.rotation);

		if(bonus.type == Bonus.BonusType.DNA)
		{
			// When the killer costs more, the reward is the victim's cost; otherwise it is the
			// integer average. For example, costs 7 and 10 give 8.
			if(self.info.DNACost>m.info.DNACost)
			{
				bonus.count = m.info.DNACost;
			}
			else
			{
				bonus.count = (m.info.DNACost+self.info.DNACost)/2;
			}
		}
		if(bonus.type==Bonus.BonusType.FUSION)
		{
			bonus.count = 1;

			// A fusion drop also spawns a DNA pickup worth the victim's cost.
			Bonus extraDna = Instantiate(dna, m.transform.position, m.transform.rotation);
			extraDna.count = m.info.DNACost;
		}

	}
}
