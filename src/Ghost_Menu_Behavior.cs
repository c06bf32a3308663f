using UnityEngine;
using UnityEngine.UI;

//	Поведение призраков меню
public class Ghost_Menu_Behavior : MonoBehaviour {
	public 		enum GhostState					{Emerging, Hiding, Stationary, Moving}; 	//4 Состоняния GhostMenu

	public		GhostState 						ghostState;									//Текущее состояние призрака

	private 	Vector2							nScale = new Vector2(1,1);					//Для переворачивания призрака
	private		RectTransform					parentTr;									//Ссылка на тправляемый элемент канваса
	private float xPos;																		//Определяется процес, позиция Х привидения
																							
	//	Вычисляем стартовую позицию
	void Start () {
		// The ghost moves its parent's RectTransform, so it must have a parent with one.
		parentTr = gameObject.transform.parent.GetComponent<RectTransform>();				//В начале установливаем ссылку
		xPos = parentTr.position.x;															//Изначально определяем где мы вавели точку Х!
		
		Color _Alpha										= GetComponent<Image>().color;	//Ставим прозрачность 0
		_Alpha.a											= 0;
		GetComponent<Image>().color							= _Alpha;
	}
	
	//Вычисляем позицию призраков
	void Update () {
		// It faces the way the parent moved since the last frame; without movement the facing
		// stays as it was.
		if(parentTr.position.x < xPos) {													//Если подуманное НАЛЕВО
			nScale.x										= 1;							//Поворачиваемся
		}
		
		if(parentTr.position.x > xPos) {													//Если подуманное НАПРАВО
			nScale.x										= -1;							//Поворачиваемся
		}
		
		this.transform.localScale							= nScale;						//Поворачиваем тправляемые точки
		xPos 												= parentTr.position.x;			//И вычитаем новые значения
		
		
		//	Теперь поведение призраков согласно их состояний, для эффекта появления
		this.StateControl();
	}
	
	//	Убираем отметки так, чтобы призрак "не ожил" при дизейбле и не делал неприятные вещи
	void OnEnable () {
		//	Сначала обнуляем все состояния при дизейбле
		Color _Alpha										= GetComponent<Image>().color;	//Ставим прозрачность 0
		_Alpha.a											= 0;
		GetComponent<Image>().color							= _Alpha;
		transform.localScale								= nScale;
		// Each time it is enabled the ghost turns fully transparent and fades in again before it
		// moves.
		ghostState											= GhostState.Emerging;
	}
	
	//	Исполняемый код состояний
	private void StateControl () {
		//	1. Состояние появления
		//	Если призрак появляется он делает одну вещь - становится более видимым
		if(ghostState == GhostState.Emerging) {												//	Если призрак появляется
			if(GetComponent<Image>().color.a != 1) {										//	Потом призрак становится более видимым
				Color _alpha 								= GetComponent<Image>().color;	//	Манипуляции с альфа каналом 
				// Alpha rises by half a unit per second, so it fades in fully in about two
				// seconds.
				_alpha.a 									+= Time.deltaTime/2;
				if(_alpha.a >= 1)															//	Как только превысило установленной порог, то ограничиваем альфа канал!
					_alpha.a 								= 1;
				
				GetComponent<Image>().color 				= _alpha;						//	Устанавливаем призраку альфа канал
				
			}
			
			//	Как только альфа канал достигнул, то показываем призрака полностью, и он становится активным!
			if(GetComponent<Image>().color.a >= 1)
				ghostState									= GhostState.Moving;
		}
		
		//	2. Состояние передвижения
		//	Из начала он должен передвигаться сам, не зависимо от очереди
		if(ghostState == GhostState.Moving) {
			// The drift speed depends on the parent's current position, which gives a slow
			// wandering path.
			parentTr.Translate(Mathf.Sin(parentTr.position.y*2)*Time.deltaTime/2, Mathf.Sin(parentTr.position.x*2)*Time.deltaTime/2, 0);
		}
	}
}
