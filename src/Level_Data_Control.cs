using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

//	Управляет состояними игры, очками

/*		Game Control		*/
public class Level_Data_Control : MonoBehaviour {
	public enum	GameState				{Playing, Ended, Paused};		//Состояня игры

	/// <summary>
	/// Playing is the starting value; FixedUpdate moves it to Ended when blocks are cleared or
	/// lives run out.
	/// </summary>
	public GameState					gameState;						//Текущее состояние игры

	/// <summary>
	/// Counted once in Start from every Block-tagged object that is not Indestructible; blocks
	/// added later are not counted.
	/// </summary>
	private int	blocksAmount;											//Количество разрушаемых блоков

	public GameObject					GameMenu;						//Игровое меню
	public GameObject					CompleteMenu;					//Меню уровня пройден

	public int							levelScore;						//Набранные за уровень очки

	public Text							scoreDisplayText;				//Текст для показа очков

	public Text							livesText;						//Оставшиеся жизни 
	public int							playerLives = 3;
	public  GameObject					comboContainer;					//Элемент который содержит в себе множитель COMBO
	public Text							ComboMultiplierText;			//Текст множителя COMBO
	public int							cccomboMultiplier = 1;			//Величина множителя COMBO

	public RectTransform				canvasTransform;				//Элемнт главного канваса
	private RectTransform				informationContainer;			//Элемент создаваемый в канвасе, куда будут помещаться все WORLD объекты, для оптимизации
	public GameObject					ScorePopUp;						//Объект очков в блоке
		
	private int							previousScore;					//Предыдущие очки, для отображения на экране

	//	Лист который содержит все уничтоженные блоки на уровне
	public List<GameObject>				destroyedBlocksList = new List<GameObject>();				

	public GameObject					OOPSText;						//Объект 'OOPS', для того чтобы отобразить при потере БОЛЛА

	void Start () {
		// Every pop-up is parented to this container, so the canvas must hold a child of exactly
		// this name.
		informationContainer						= canvasTransform.FindChild("InformationContainer") as RectTransform;				//Ищем информационный контейнер для текста

		GameObject[] destroyableBlocks 				= GameObject.FindGameObjectsWithTag("Block");										//Набираем все блоки на которые можно воздействовать (ломания, обваливания, взрыва) по тегу
		foreach(GameObject blockElement in destroyableBlocks)																			//Проверяем каждый блок
			if(blockElement.GetComponent<Block_Control>().blockType != Block_Control.BlockType.Indestructible)							//Если тип блока НЕ НЕРАЗРУШИМЫЙ, то увеличиваем общее количество блоков на которые можно воздействовать										
                blocksAmount++;																										//Увеличивем общее количество блоков на которые можно воздействовать

		//Если уровень загружен ЭТО НЕ ТЕСТОВЫЙ УРОВЕНЬ!
		if(Application.loadedLevelName.Equals("testLevel") != true)
			SetNewHouseFocus();
	}

	//	Ставим новый HOUSE Focus, для того чтобы не пришлось воскрешать уже убитых призраков
	private void SetNewHouseFocus() {
		//Название УРОВНЯ состоит из формата Х_ХХХ, где первая цифра это НОМЕР ДОМА
		int houseFocus									= int.Parse(Application.loadedLevelName.Substring(0, Application.loadedLevelName.IndexOf("_")));

		//А вторая, ноМЕР УРОВНЯ НА ДОМЕ
		int houseLevel									= int.Parse(Application.loadedLevelName.Substring(Application.loadedLevelName.IndexOf("_")+1));

		//Поэтому достаем названии из LOADED LEVEL NAME
		int newFocus									= 0;																		//Изначально ставим ноль

		// Checks run from the widest bound down, so the last true one wins: level 10 gives 2,
		// level 3 gives 0, and any level above 26 keeps 0.
		if(houseLevel <= 26) newFocus 	= 5;															//После 26 уровня на доме, следующий фокус 6 на доме!
		if(houseLevel <= 25) newFocus 	= 4;															//После 25 уровня на доме, следующий фокус 5 на доме!
		if(houseLevel <= 20) newFocus 	= 3;															//После 20 уровня на доме, следующий фокус 4 на доме!
		if(houseLevel <= 13) newFocus 	= 2;															//После 13 уровня на доме, следующий фокус 3 на доме!
		if(houseLevel <=  8) newFocus 	= 1;															//После 8 уровня на доме, следующий фокус 2 на доме!
		if(houseLevel <=  4) newFocus 	= 0;															//После четвертого уровня на доме, следующий фокус 1 на доме!

		PlayerPrefs.SetInt("FocusOn:" + houseFocus, newFocus);										//Устанавливаем фокус на следующий дом! + и сохраняем это
		comboContainer.SetActive(false);
	}

	void Update () {
		//Показываем, сколько жизней осталось!
		try { livesText.text = playerLives.ToString(); } catch { print("lives not loaded");}

		//Показываем плавно, сколько очков набрал игрок!
		if(previousScore < levelScore)																								//Если ПРЕДЫДУЩИЕ ОЧКИ МЕНЬШЕ, чем очки за уровень
			previousScore												+= 10;															//То прибавляем 10 очков за кадр !

		// Counting up in steps of 10 can pass the target, for example 40 shown against a score of
		// 35, so the shown value is snapped back to the real one.
		if(previousScore > levelScore)																								//Если ПРЕДЫДУЩИЕ ОЧКИ БОЛЬШЕ, чем очки за уровень
			this.previousScore											 = this.levelScore;												//Просто изготавливаем их равными!

		scoreDisplayText.text											 = previousScore.ToString();
	}

	//	Если набраны или закончились жизни на ФИЗУ!
	void FixedUpdate () {
        // Only a Playing game can switch to Ended, so the balls are frozen and the platform script
        // is removed once.
        if (gameState == GameState.Playing) {
			// The win check needs blocksAmount above zero, so a level with only indestructible
			// blocks never ends by clearing; losing every life ends it at any time.
			if (destroyedBlocksList.Count == blocksAmount && blocksAmount > 0 || playerLives < 1) {
				
				//Находим все боллы
				GameObject[] 	actvBallsOnLvl											= GameObject.FindGameObjectsWithTag("PlayerBall");

				//И выставляем их KINEMATIC на TRUE, чтобы они не двигались
				foreach(GameObject ball in actvBallsOnLvl) {
					// Balls are frozen by making them kinematic rather than destroyed, so they
					// stay visible behind the end menu.
					ball.GetComponent<Player_Ball_Control>().GetComponent<Rigidbody2D>().isKinematic = true;
				}
					
				//Теперь уничтожаем ПЛАТФОРМУ
				Destroy(GameObject.FindGameObjectWithTag("MasterPlatform").GetComponent<Player_Platform_Control>());
					
				//Ставим что игра закончилась!
				this.gameState	= GameState.Ended;
			}
		}

		//Если игра закончилась показать окошко с очками!
		if(this.gameState == GameState.Ended) {
			//Выключаем интерфейс игры, более не нужен
			GameMenu.SetActive(false);

			//Теперь ЕСЛИ КОМПЛИТ МЕНЮ НЕ ВКЛЮЧЕНО
			if(CompleteMenu.activeSelf == false)
				Invoke("ShowCompleteMenu", 0f);
			//То показывем меню!
		}
	}

	//	Показываем окончательное меню
	private void ShowCompleteMenu () {
		// Reached through Invoke with zero delay, so the menu opens on a later frame, and the
		// activeSelf check stops a second scheduling once it is shown.
		CompleteMenu.SetActive(true);
	}

	/*		FUNCTIONS			*/		
	public void	ShowBlockScorePopUp (GameObject caller, float callerScore) {
		//Определяем позицию коллизии
		Vector2 viewportPosition 					= Camera.main.WorldToViewportPoint(caller.transform.position);

		//Вычисляю позицию для показа в канвасе
		Vector2 proportionalPosition 				= new Vector2
		(
			viewportPosition.x * canvasTransform.sizeDelta.x - canvasTransform.sizeDelta.x * 0.5f, 
			 viewportPosition.y * canvasTransform.sizeDelta.y - canvasTransform.sizeDelta.y * 0.5f
		);
		
		//Создаем новый набранные очки
		GameObject 	scorePopUp 						= Instantiate(ScorePopUp, proportionalPosition ,ScorePopUp.transform.rotation) as GameObject;						
		// Passing false keeps the canvas-space position given at creation instead of the world
		// position, so the pop-up lands where the block sits on screen.
		scorePopUp.transform.SetParent(informationContainer, false);
		scorePopUp.GetComponent<Score_POPUP>().SetScore(callerScore);
	}

	//	Показывааем OOPS 
	public void ShowOOPSText () {
		// With no lives left, no OOPS text is made.
		if(playerLives > 0) {
			GameObject OOPSTextinst 						= Instantiate(OOPSText, OOPSText.transform.localPosition, OOPSText.transform.localRotation) as GameObject;
			OOPSTextinst.transform.SetParent(informationContainer, false);
			OOPSTextinst.SetActive(true);
		}
	}
}
