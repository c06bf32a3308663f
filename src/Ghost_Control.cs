using UnityEngine;
using System.Collections.Generic;

/*		Поведения призрака		*/
public class Ghost_Control : MonoBehaviour {
	public enum	GhostType			{Basic, Shaman, Builder, Mage, Thief};								//5 типов призраков
	/// <summary>
	/// Invulnerable lasts for gracePeriod; hits, fire and casting checks all skip a ghost in this
	/// state.
	/// </summary>
	public enum GhostState			{Invulnerable, Casting, Idle, Repairing, MovingTo, Hit, Death, HoldingItem};			//8 состояний в котором может пребывать призрак
	
	
	public GhostType 			ghostType;																	//Типа состояния призрака
	public	GhostState 			ghostState;																	//Состояния пребывания призрака

	/*		Каст		*/
	public GameObject[]			castedItems;																//Несколько возможных форматов касты ZERO HIER
	public GameObject[]			castedGhosts;																//Призраки отданные в качестве добычи у SHHAMAN
	
	
	/*		Builder		*/
	private GameObject			blockToRepair 						= null;									//Какой блок чинит призрак
	
	
	public float				speed = 1.0f;																//МОДИФИЦИРУЕМАЯ скорость призрака
	         						
	public float				hitPoints 							= 2.0f;									//Количество HP, изначально 2
	
	/*		Эти переменные регулируют даст дал призрака		*/	                
	public	float				castRate 							= 10;									//Частота касты
	private float				gracePeriod							= 1.0f;									//Отсрочка
	
	/// <summary>
	/// Holds castRate after its random shift, so each cast or hit resets the countdown to this
	/// ghost's own value.
	/// </summary>
	private float				castRateConst;																//Предварительная установлка частоты касты с присущим вариантов!
	private	bool				moveToCenter						= false;								//Двигаться на центр?
	
	
	private float				xMax = 2.8f;																//Координата ХМАКС, за котору выходят призрака
	private float				xMin = -2.8f;																//Координата ХМИН, зв которую выходят призрака
	private float				yMax = 4.0f;																//Координата YМАКС, за котором выходят призрака
	private float				yMin = -2.8f;																//Координата YМИН, за котором выходят призрака
	/// <summary>
	/// Once the ghost is farther than this from the centre point (0,1), idle movement stops
	/// wandering and moves back toward the centre.
	/// </summary>
	private float				maxRadius = 3.5f;															//Отделияет призракам радиус, в котором они могут помещаться
	
	private Vector2 			pointInCenter;																//Точка в РАДИУСЕ, к которой будет стремиться призрак
	
	public	GameObject			bonusToCatch;																//БОНУС для захвата Thief
									
	/*		Аудио	*/
	public 	AudioClip[]			ghostEmergeSounds;															//Звук появления у призрака
	public 	AudioClip[]			ghostHitSounds;																//Звук уничтожения у призрака
	public 	AudioClip[]			ghostDeadSounds;															//Окончательно мертв призрак
	public 	AudioClip[]			ghostLaughSounds;															//Хохочет призрак при касте
	
	/// <summary>
	/// Random.Range with ints excludes its upper bound, so castRate moves by -1.0 to +0.9 in steps
	/// of 0.1; the default of 10 becomes 9 to 10.9.
	/// </summary>
	void Start () {
		//	В начале модифицируем кастРейт
		castRate 			   				   += UnityEngine.Random.Range(-10, 10)/10f;
		
		//	Затем улюираем предвариьельный кастРейт
		this.castRateConst 					    = this.castRate;
		
		//	Проигрывем звук
		this.PlayEmergeSound();
	}
	
	//	Проигрывем звук ПОЯВЛЕНИЯ ПРИВЕДЕНИЯ
	private void PlayEmergeSound() {
		// Random.Range with ints never returns the array length, so any index here is valid; an
		// empty array throws.
		this.GetComponent<AudioSource>().clip	= this.ghostEmergeSounds[UnityEngine.Random.Range(0, ghostEmergeSounds.Length)];
		this.GetComponent<AudioSource>().Play();
	}

	//	Играет звуки попадания в привидение
	private void PlayHitSound() {
		this.GetComponent<AudioSource>().clip	= this.ghostHitSounds[UnityEngine.Random.Range(0, ghostHitSounds.Length)];
		this.GetComponent<AudioSource>().Play();
	}

	//	Играет звуки смерти привидения
	private void PlayDeadSound() {
		this.GetComponent<AudioSource>().clip	= this.ghostDeadSounds[UnityEngine.Random.Range(0, ghostDeadSounds.Length)];
		this.GetComponent<AudioSource>().Play();
	}

	//	Играет звук Хохота
	private void PlayLaughSound() {
		this.GetComponent<AudioSource>().clip	= this.ghostLaughSounds[UnityEngine.Random.Range(0, ghostLaughSounds.Length)];
		this.GetComponent<AudioSource>().Play();
	}

	//	МОПО
	void Update () {
		//	В начале просто разворачиваемся, ЕСЛИ X КООРД выходит за определенные рамки
		if(this.transform.localPosition.x > 5 || this.transform.localPosition.x < -5)
			this.speed 			   				*= -1f;
		
		//	Если призрака появляется ТО СНАЧАЛА
		if(this.ghostState == GhostState.Invulnerable)
		{
			//	Делаем ему неуязвимыми 														
			
			//	Ставим ему отсрочку - пока он ленивый
			if(this.gracePeriod > 0)
				this.gracePeriod	   		   	   -= Time.deltaTime;
			
			//	После того, как отчубачило
			if(this.gracePeriod <= 0)
			{
				//	Обнуляем периуд
				this.gracePeriod 	 	  		= 1.0f;
				//	Ставим его в состояние Idle - Бездействие
				this.ghostState					= GhostState.Idle;
			}
		}
		
		//	ЕСЛИ ДА КЕЙС БЕЙСИК ИЛИ МАГ - он кастует предметы!
		if(ghostType == GhostType.Basic || ghostType == GhostType.Mage)
			this.BasicGhostBehavior();
		
		//	ЕСЛИ ДА КЕЙС ШАМАН - он кастует призраков!
		if(ghostType == GhostType.Shaman)
			this.ShamanGhostBehavior();
		
		//	ЕСЛИ РЕ КЕЙС БИЛДЕР - призрак чинит блоки!
		if(ghostType == GhostType.Builder)
			this.BuilderGhostBehavior();
		
		//	Если призрак кейс ВОР
		if(ghostType == GhostType.Thief)
			this.ThiefGhostBehavior();
	}
	
	//	Призрак Вор
	private void ThiefGhostBehavior () {
		
		//	Вычисляем позицию призрака на сцене, смотрим в какую сторону должно выражаться его
		//	действия!
		if(speed > 0) 																	//	Двигается правее
		{
			// A positive scale faces left, so a ghost moving right is flipped to -1 on X.
			if(this.transform.localScale.x >0)											//	Лицом не правильный
				this.transform.localScale				= new Vector2(-1,1);			//	Правит лицо
		}
		
		if(speed < 0)																	//	Двигается левее
		{
			if(this.transform.localScale.x < 0)											//	Но лицом не правильный
				this.transform.localScale				= new Vector2(1, 1);			//	Правит лицо
		}
		
		//	Если призрак в бездействии
		if(this.ghostState == GhostState.Idle)
		{
			this.IdleMoveBehavior();

			// A thief without a bonus goes for an item in the scene.
			if(bonusToCatch == null && FindObjectOfType<Item_Control>())
			{
				bonusToCatch											= FindObjectOfType<Item_Control>().gameObject;
				ghostState												= GhostState.MovingTo;
			}
		}

		//	Если призрак двигается к ящику
		if(ghostState == GhostState.MovingTo) {
			//	Двигаемся
			if(bonusToCatch == null || bonusToCatch.transform.position.y < -5) {
				// A bonus that is destroyed (caught by the paddle) or falls below y = -5 counts
				// as gone, and the thief returns to wandering.
				ghostState												= GhostState.Idle;		//Если кто-то захватил предмет, то просто продоолжает бродить
				bonusToCatch											= null;
			}
			else {
				// Moves at 6 units per second; arrival needs an exact position match, which
				// MoveTowards gives when the step reaches the target.
				transform.position										= Vector2.MoveTowards(transform.position, bonusToCatch.transform.position, Time.deltaTime * 6f);
				
				//Если при передвижении мы прибыли на место, то начинаем работать!
				if(transform.position == bonusToCatch.transform.position) {
					ghostState												= GhostState.HoldingItem;
					// Making the bonus kinematic stops its physics, so the ghost can carry it by
					// setting its position each frame.
					bonusToCatch.GetComponent<Rigidbody2D>().isKinematic	= true;
				}
			}
		}
		
		if(ghostState == GhostState.HoldingItem) {
			// The ghost rises to y = 3 at one unit per second with the bonus fixed to it.
			transform.position								= Vector2.MoveTowards(transform.position, new Vector2(transform.position.x, 3), Time.deltaTime);
			
			//При неожиданных ошибках удяляем ссылку на предмет!
			try { bonusToCatch.transform.position			= this.transform.position; }
			catch { ghostState								= GhostState.Idle; }
		}
	}
	
	//	Базовое поведение призрака
	private void BasicGhostBehavior () {
		
		//	Вычисляем позицию призрака на сцене, смотрим в какую сторону должно выражаться его
		//	действия!
		if(speed > 0) 																	//	Двигается правее
		{
			if(this.transform.localScale.x >0)											//	Лицом не правильный
				this.transform.localScale				= new Vector2(-1,1);			//	Правит лицо
		}
		
		if(speed < 0)																	//	Двигается левее
		{
			if(this.transform.localScale.x < 0)											//	Но лицом не правильный
				this.transform.localScale				= new Vector2(1, 1);			//	Правит лицо
		}
		
		//	Если призрак в бездействии
		if(this.ghostState == GhostState.Idle)
		{
			//	То он катует
			if(this.castRate > 0)														//	Если КАСТРЕЙТ больше нуля
				this.castRate						 -= Time.deltaTime;					//	То убавляем его
			
			// The countdown only runs while Idle, and the ghost turns round when it starts
			// casting.
			if (this.castRate <= 0)														//	Если кастрейт закончился
			{
				// The cast animation calls FinishCasting, which spawns the item and puts the ghost
				// back in Idle.
				this.GetComponent<Animator>().SetBool("Casting_Spell", true);			//	То вызываем соотвествующую анимацию	
				this.PlayLaughSound();													//	И звук!
				this.ghostState						 = GhostState.Casting;				//	Ставим состояние каста
				this.speed							*= -1f;								//	Разворачиваем!
			}
		}
		
		//	В противном случае призрак остается в бездействии
		if(this.ghostState == GhostState.Idle)
			this.IdleMoveBehavior ();
	}
	
	//	Поведение шамана
	private void ShamanGhostBehavior () {
		
		//	Вычисляем позицию призрака на сцене, смотрим в какую сторону должно выражаться его
		//	действия!
		if(speed > 0) 																	//	Двигается правее
		{
			if(this.transform.localScale.x >0)											//	Лицом не правильный
				this.transform.localScale				= new Vector2(-1,1);			//	Правит лицо
		}
		
		if(speed < 0)																	//	Двигается левее
		{
			if(this.transform.localScale.x < 0)											//	Но лицом не правильный
				this.transform.localScale				= new Vector2(1, 1);			//	Правит лицо
		}
		
		//	Если призрак в бездействии
		if(this.ghostState == GhostState.Idle)
		{
			//	То он катует
			if(this.castRate 	> 0)													//	Если КАСТРЕЙТ больше нуля
				this.castRate 						 -= Time.deltaTime;					//	То убавляем его
			
			if (this.castRate  <= 0)													//	Если кастрейт закончился
			{
				this.GetComponent<Animator>().SetBool("Casting_Spell", true);			//	То вызываем соотвествующую анимацию	
				this.PlayLaughSound();													//	И звук!
				this.ghostState						 = GhostState.Casting;				//	Ставим состояние каста
				this.speed							*= -1f;								//	Разворачиваем!
			}
		}
		
		//	В противном случае призрак остается в бездействии
		if(this.ghostState == GhostState.Idle)
			this.IdleMoveBehavior ();
	}
	
	//	Builder_GhostBehavior
	private void BuilderGhostBehavior () {
		
		//	Вычисляем позицию призрака на сцене, смотрим в какую сторону должно выражаться его
		//	действия!
		if(speed > 0) 																	//	Двигается правее
		{
			if(this.transform.localScale.x >0)											//	Лицом не правильный
				   this.transform.localScale			= new Vector2(-1,1);			//	Правит лицо
		}
		
		if(speed < 0)																	//	Двигается левее
		{
			if(this.transform.localScale.x < 0)											//	Но лицом не правильный
				this.transform.localScale				= new Vector2(1, 1);			//	Правит лицо
		}
		
		//	Если призрак в бездействии
		if(this.ghostState == GhostState.Idle)
		{
			//	Он ищет блоки на которые можно воздействовать
			this.IdleMoveBehavior();													//Просто продолжает бродить по экрану
			
			//	Если есть не отремонтированные блоки
			if(Camera.main.GetComponent<Level_Data_Control>().destroyedBlocksList.Count > 0) 
			{
				// The most recently destroyed block is taken; it is only claimed if it is still
				// Destroyed, so two builders do not take the same block.
				this.blockToRepair			   		= Camera.main.GetComponent<Level_Data_Control>().destroyedBlocksList[Camera.main.GetComponent<Level_Data_Control>().destroyedBlocksList.Count - 1];	//Устанавливаем ссылку на ремонтируемый блок!
				//	Если он разрушен
				if(blockToRepair.GetComponent<Block_Control>().blockState == Block_Control.BlockState.Destroyed)
				{
					// Marking the block Repairing takes it out of the Destroyed check for other
					// builders while this one travels to it.
					blockToRepair.GetComponent<Block_Control>().blockState = Block_Control.BlockState.Repairing;		//Показываем блоку что теперь его чинят!
					this.ghostState				   = GhostState.MovingTo;											//Ставим состояние призрака на передвижение
				}
			}
		}
		
		//	Если состояние призрака Передвижение
		if(this.ghostState == GhostState.MovingTo)
		{
			//	Передвигаемся, пока не придем на позицию блока
			this.transform.position			   		= Vector2.MoveTowards(this.transform.position, blockToRepair.transform.position, Time.deltaTime * 3f);
			
			//	Следим за тем, когда прибудем на место
			if(this.transform.position == blockToRepair.transform.position)
			{
				//	В таков случае начинаем ремонт
				this.ghostState					   	= GhostState.Repairing;
				// The Working animation is expected to end by calling FinishRepairing.
				this.GetComponent<Animator>().SetBool("Working", true);				//Устанавливаем состояния анимации призрака на работающий!
			}
		}
	}
		
	//	Эта функция обрабатывает бездействй поведения призрака
	private void IdleMoveBehavior () {
		//	В первую очередь создаем вектор центра
		Vector2 center 							= new Vector2(0,1);
		
		//	Затем создаем вектор, который содержит ЧТО-ТО ТАМ
		Vector2 toCenter 						= center - (Vector2)this.transform.position;
		
		//	И выясняем, если магнитуда выходит за рамки
		if(toCenter.magnitude > maxRadius)
		{
			moveToCenter 						= true;
			// The target is 0 to 1.5 up and to the right of the centre, so returning ghosts do not
			// all stop on one point.
			pointInCenter 						= new Vector2(UnityEngine.Random.Range(0f, 1.5f), UnityEngine.Random.Range(0f, 1.5f)) + center; //Устанавливаем точку, к которой он будет стремиться
		}
		
		//	И если не надо двигаться на центр, то двигаемся беспорядочно!
		if(moveToCenter == false)
		{
			// Sine and cosine of the position give a wandering path that changes smoothly; speed
			// sets its direction and rate.
			this.transform.Translate(new Vector2(Mathf.Sin(this.transform.position.y*2), Mathf.Cos(this.transform.position.x*2))*Time.deltaTime*this.speed);

			//	И если достигли конца экрана, корректируем его!
			float _x								= this.transform.position.x;
			float _y								= this.transform.position.y;
			
			if(_x > xMax)
				_x 									= xMax;
			if(_x < xMin)
				_x 									= xMin;
			
			if(_y > yMax)
				_y 									= yMax;
			if(_y < yMin)
				_y 									= yMin;
			
			// Clamping here keeps the wandering ghost inside the box from (-2.8,-2.8) to (2.8,4).
			this.transform.position					= new Vector2(_x , _y);
		}
		//	В противном случае двигаемся прямо в центр!
		else
		{
			//	И когда достигнем центра, ставим отметку - не двигаться на центр!
			if((Vector2)this.transform.position == pointInCenter)
			   moveToCenter	= false;
			
			//	Убалвяем позиию призрака согласно центру!
			// Returns at one unit per second; moveToCenter clears only on an exact arrival.
			this.transform.position				= Vector2.MoveTowards(this.transform.position, pointInCenter, Time.deltaTime * 1);
		}
	}
	
	//	Завершили ремонтные работы
	public void FinishRepairing() {
		this.ghostState								= GhostState.Idle;													//Переходим в состояние покоя
		this.GetComponent<Animator>().SetBool("Working", false);														//Показываем то, что мы в состоянии отдыха, а не ЧИНИТЬ!
		
		//Убираем лист блоков в неразрушенные
		Camera.main.GetComponent<Level_Data_Control>().destroyedBlocksList.Remove(blockToRepair);
		
		// The block leaves destroyedBlocksList before it is marked Repaired, so the level clear
		// count drops again.
		blockToRepair.GetComponent<Block_Control>().blockState							= Block_Control.BlockState.Repaired;//Отправляем блоку команду что он отремонтирован
		blockToRepair																	= null;
	}
	
	//	Завершили кастовать
	public void FinishCasting() {
		
		//Если призрак бэйсик или  MAGE, то кастует новые предметы!
		if(ghostType == GhostType.Basic || ghostType == GhostType.Mage)
			Instantiate(castedItems[UnityEngine.Random.Range(0, castedItems.Length)] , this.transform.position, this.transform.rotation);	//Кастуем объект в наше призрака
		
		// A shaman always casts the first entry of castedGhosts.
		if(ghostType == GhostType.Shaman)
			Instantiate(castedGhosts[0], this.transform.position, this.transform.rotation);													//Создаем призрака
		
		this.GetComponent<Animator>().SetBool("Casting_Spell", false);																		//Отменяем анимацию каста
		this.ghostState																	= GhostState.Idle;
		// The countdown goes back to this ghost's own base value for its next cast.
		this.castRate																	= this.castRateConst;
	}
	

	/// <summary>
	/// Any non-invulnerable ghost that touches an object named Fire dies at once, whatever its hit
	/// points.
	/// </summary>
	void OnTriggerEnter2D (Collider2D collider) {
		//	Если призрак слелал столкновения с границей, то разворачиваем его!
		if(collider.gameObject.tag == "borderZone") {
			this.speed																	*= -1f;														//Разворачиваемся
		}

		//Если попадаем в огонь
		if(collider.gameObject.name == "Fire") {
			//Если призрак не неуязвим, то
			if(this.ghostState != GhostState.Invulnerable) {
				ReleaseBonusAndBlock();
				ghostState																= GhostState.Death;
				GetComponent<Animator>().SetBool("Death", true);
				gameObject.GetComponent<Collider2D>().enabled							= false;
				PlayDeadSound();																					//И проигрываем звук смерти призрака
			}
		}
		
		//	Если призрак слелал столкновения заряда выпущенного из птухи платформы А ПРИВИДЕНИЕ НЕ БЫЛО НЕУЯЗВИМО
		if(collider.gameObject.tag == "LaunchedAmmunition")
		{
			//Если призрак не неуязвим, то
			if(this.ghostState != GhostState.Invulnerable) {
				//Удалить который выпрыгнул
				Destroy(collider.gameObject);
				
				//Если укращает бонус то высвобождаем предмет!
				this.ReleaseBonusAndBlock();
				
				this.hitPoints															-= 1;														//	То ударяем его 1 раз
				
				if(this.hitPoints > 0) {																									//	Если у него осталось еще хитпоинты
					this.PlayHitSound();																									//	Проигрываем звук падения призрака
					this.ghostState														= GhostState.Hit;										//	То состояние призрака попадание!
					this.GetComponent<Animator>().SetBool("Hit", true);																		//Проигрываем анимацию ПОПАДАНИЕ
					this.GetComponent<Animator>().SetBool("Casting_Spell", false);															//Отключаем анимацию каста
					this.GetComponent<Animator>().SetBool("Working", false);																//Отключаем анимацию работы призрака
				}
				
				else
				{	
					this.PlayDeadSound();																									//Проигрываем окончательный звук падения призрака
					this.ghostState														= GhostState.Death;										//Его состояние устанавливаем на смерть
					this.GetComponent<Animator>().SetBool("Death", true);																	//Проигрываем анимацию его смерти
					// The collider is turned off so a dying ghost takes no more hits before
					// DeathAnimationEnded destroys it.
					this.gameObject.GetComponent<Collider2D>().enabled					= false;																	//И сразу же убираем его коллайдер, чтобы он не накладывался на другие призраки и блоки
				}
			}
		}
	}
	
	// Взрыв привидения происходит тогда, когда BlockCtlr кидает в него ГраветиБлок
	public void Ghostplosion () {
		this.ReleaseBonusAndBlock();
		this.PlayDeadSound();																																	//Проигрываем окончательный звук падения призрака
		this.ghostState												= GhostState.Death;										//Его состояние устанавливаем на смерть
		this.GetComponent<Animator>().SetBool("Death", true);																	//Проигрываем анимацию его смерти
		this.gameObject.GetComponent<Collider2D>().enabled			= false;																	//И сразу же убираем его коллайдер, чтобы он не накладывался на другие призраки и блоки
	}
	
	// A thief hit or killed lets its bonus go at its position with no speed, so it falls again from
	// that spot; a builder hit or killed on its way to a block or while repairing it gives the block
	// back as Destroyed, so a builder claims it again.
	private void ReleaseBonusAndBlock () {
		if(ghostType == GhostType.Thief && bonusToCatch != null) {
			bonusToCatch.GetComponent<Rigidbody2D>().isKinematic				= false;
			bonusToCatch.GetComponent<Rigidbody2D>().velocity					= Vector2.zero;
			bonusToCatch.GetComponent<Rigidbody2D>().position					= transform.position;
			bonusToCatch														= null;
		}
		if(blockToRepair != null && (ghostState == GhostState.MovingTo || ghostState == GhostState.Repairing)) {
			blockToRepair.GetComponent<Block_Control>().blockState				= Block_Control.BlockState.Destroyed;
			blockToRepair														= null;
		}
	}
	
	// Если призрак попал между БОЛЛОМ и ПЛАТФОРМОЙ
	void	OnCollisionEnter2D (Collision2D collision)
	{
		//	Если призрака слелал столкновения БОЛЛ
		if(collision.gameObject.tag  == "PlayerBall" && this.ghostState != GhostState.Invulnerable)
		{
			//Если БОЛЛ ловит добычу вора, освобождаем её!
			this.ReleaseBonusAndBlock();
			
			this.hitPoints																-= 1;														//	То ударяем его 1 раз
			
			// A ball in the Fire state kills the ghost in one hit.
			if(collision.gameObject.GetComponent<Player_Ball_Control>().ballState == Player_Ball_Control.BallStates.Fire) {
				hitPoints															 = 0;
			}
						
			if(this.hitPoints > 0) 																										//	Если у него осталось еще хитпоинты
			{	
				this.PlayHitSound();																									//	Проигрываем звук падения призрака
				this.ghostState														= GhostState.Hit;										//	То состояние призрака попадание!
				this.GetComponent<Animator>().SetBool("Hit", true);																		//Проигрываем анимацию ПОПАДАНИЕ
				this.GetComponent<Animator>().SetBool("Casting_Spell", false);															//Отключаем анимацию каста
				this.GetComponent<Animator>().SetBool("Working", false);																//Отключаем анимацию работы призрака
			}
			
			else
			{	
				this.PlayDeadSound();																									//Проигрываем окончательный звук падения призрака
				this.ghostState														= GhostState.Death;										//Его состояние устанавливаем на смерть
				this.GetComponent<Animator>().SetBool("Death", true);																	//Проигрываем анимацию его смерти
				this.gameObject.GetComponent<Collider2D>().enabled					= false;																	//И сразу же убираем его коллайдер, чтобы он не накладывался на другие призраки и блоки
			}
		}
	}

	
	//	Функции вызываемые в ходе анимации
	//	!НЕ УДАЛЯТЬ!
	public	void HitAnimationEnded() {
		// Called from the hit animation; going back to Idle also restarts the cast countdown.
		this.GetComponent<Animator>().SetBool("Hit", false);							//Когда мы заканчиваем анимацию перестаем воспроизводить анимацию ПОПАДАНИЯ
		this.ghostState													= GhostState.Idle;	// И ставим ему состояние бездействия
		this.castRate													= this.castRateConst; // И обнуляем castRate Рейт для присущего дефолтного каста
	}
	
	public	void DeathAnimationEnded() {
		// Called from the death animation; the ghost object is removed here.
		Destroy(this.gameObject);														//Когда воспроизвелась анимация призрака он уничтожается с игры
	}
}
