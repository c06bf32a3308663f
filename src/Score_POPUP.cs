using UnityEngine;
using UnityEngine.UI;

/*		Создает ОЧКИ при соприкосновении со стеной и прочим		*/
public class Score_POPUP : MonoBehaviour {
	public  Text 		scoreText;		//Непосредственно ТЕКСТ С ЦИФРОЙ
	private float 		timer 	= 0.8f;	//Время для выведения 
	
	//	Перемещаем счет и увеличиваем прозрачность	
	void FixedUpdate () {
		// Rises one world unit per second while it fades.
		this.transform.position	+= Vector3.up * Time.deltaTime;
		
		// Only alpha is set here, so taking this colour away leaves the RGB of the image and text
		// unchanged.
		Color _Alpha =  new Color();																			//В начале обнуляем все значения
		// Taking deltaTime/0.8 off alpha each step clears a fully opaque colour over the same 0.8
		// seconds as the timer.
		_Alpha.a	 = Time.deltaTime/0.8f;																		//И делаем ОДИН ТОЛЬКО АЛЬФА КАНАЛ
		
		this.GetComponent<Image>().color 	-= _Alpha;																			//И делаем их плавно прозрачными!
		this.scoreText.color 		-= _Alpha;																			//И делаем их плавно прозрачными!
		
		//Если время вышло уничтожаем объект
		if(timer > 0)																							//Для предотвращения МИНУС ПОСЛЕ ЗАПЯТОЙ
			timer -= Time.deltaTime;																			//Убавляем таймер
		
		// Destroyed on the first step the timer reaches zero or less, about 0.8 seconds after
		// creation.
		if(timer <= 0)																							//То есть теперь время уже ВЫШЛО
			Destroy(this.gameObject);																			//Удаляем объект!
	}
	
	//	Устанавливает значение набранного счета в текстовой ссылке
	public void SetScore(float score) {
		// The float is turned straight into text, so a score of 50 shows as "50".
		this.scoreText.text = score.ToString();
	}
}
