using UnityEngine;

/*		Контроллирует место возвода и создание призрака		*/
public class Ghost_Spawn_Control : MonoBehaviour {
	
	//	Все возможные типы привидения на уровне помещены в этот массив
	public GameObject[]			ghosts;

	//	Призывается в BlockControl
	public void SpawnGhost(string ghost_Name, Vector3 ghost_Position) {
		//	Проходимся по всех призраков на уровне
		foreach(GameObject ghost in ghosts) 
		{	
			//	Если призрак на уровне и кастуемый призрак равны по имени то
			if(ghost.name == ghost_Name) {
				//	Создаем нового призрака
				GameObject 	spawnedGhost				= Instantiate(ghost, ghost_Position, this.transform.rotation) as GameObject;				
							// The copy is renamed to "Ghost_" plus the requested name; every entry
							// whose name matches spawns a ghost.
							spawnedGhost.name			= "Ghost_" + ghost_Name;											// Отчищаем имя призрака от приписаний Unity
			}
		}
	}

}
