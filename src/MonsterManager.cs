/*
 * Holds the monster catalog and its unlock tree behind a static Instance, recomputes saved unlock
 * flags from parent nodes, finds monsters by id, and spawns them with particles and sound.
 */
using UnityEngine;

public class MonsterManager : MonoBehaviour {
    public MonsterInfo[] monsters;
    public static MonsterManager Instance;
    public Monster monsterPrefab;
    public Transform world;
    public ParticleSystem spawnParticles;
    public AudioClip spawnSound;

    public MonsterNode[] nodes;

    void Awake() {
        // Assigned in Awake so other scripts can reach it from their Start.
        Instance = this;
    }

    void Start() {
        UpdateInfo();
    }
	
    public void UpdateInfo() {
        // The first entry is forced unlocked and bought, giving the tree a root.
        monsters[0].unlocked = true;
        monsters[0].hasBough = true;
        for (int i = 1; i < monsters.Length; i++) {
            // nodes is indexed by monster id, not array position; a monster unlocks only when
            // every parent is unlocked and bought, so with parents {0, 3}, buying 0 alone leaves
            // it locked.
            if(nodes[monsters[i].id].parents.Length > 0) {
                bool unlocked = true;
                for (int j = 0; j < nodes[monsters[i].id].parents.Length; j++) {
                    MonsterInfo m = GetMonsterByID(nodes[monsters[i].id].parents[j]);
                    if(!m.unlocked || !m.hasBough) {
                        unlocked = false;
                    }
                } 
                monsters[i].unlocked = unlocked;
            } else {
                monsters[i].unlocked = true;
            }
           
        }
    }

    public void SpawnMonster(MonsterInfo info, Vector3 pos, Laborant opponent, Laborant self) {
        Monster m = Instantiate(monsterPrefab, pos, monsterPrefab.transform.rotation);
        m.transform.SetParent(world);
        Vector3 p = m.transform.position;
        // Puts the spawn on the world's depth plane.
        p.z = world.position.z;
        m.transform.position = p;
        m.Setup(info, opponent, self);

        ParticleSystem particles = Instantiate(spawnParticles, p, spawnParticles.transform.rotation);
        // The particle object is destroyed after its start lifetime, in seconds.
        Destroy(particles.gameObject, particles.startLifetime);

        SoundPlayer.Instance.Play(spawnSound);
    }

    public MonsterInfo GetMonsterByID(int id) {
        // Returns the first match, or null when no monster has that id.
        return System.Array.Find(monsters, x => x.id == id);
    }
}
