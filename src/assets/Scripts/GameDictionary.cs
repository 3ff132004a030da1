/*
 * Holds the game's on-screen strings in two fixed sets, English and Russian, and exposes the
 * active set through Text. Setting Lng stores the choice in PlayerPrefs under "lng" and then swaps
 * the active set. LoadLocalization reads that stored int back and passes it through the same
 * setter, so loading also writes the value again. Until LoadLocalization or the setter runs,
 * English is active.
 */
using UnityEngine;

public class GameDictionary
{
	public enum Language
	{
		EN,
		RU
	}

	/// <summary>
	/// Plain bag of strings with one field per UI text; TextEN and TextRU each fill every field.
	/// </summary>
	public class GameText
	{
		public string Start;
		public string Great;
		public string Excelent;
		public string Incredible;
		public string ChimpanzeeTime;
		public string BestHumanTime;
		public string YourTime;
		public string YouLose;
		public string WrongNumber;
		public string YouTimeIsOver;
		public string Back;
		public string Restart;
		public string Ok;
		public string Title;
		public string Instructions;
		public string Instructions01;
		public string Instructions02;
		public string Instructions03;
		public string Instructions04;
		public string Instructions05;
	}
	protected static Language m_Language = Language.EN;

	protected static GameText TextEN = new GameText()
	{
		Start           = "START!",
		Great           = "Great!",
		Excelent        = "Excellent!!",
		Incredible      = "Incredible!!!",
		ChimpanzeeTime  = "Chimpanzee time",
		BestHumanTime   = "Best human time",
		YourTime        = "Your time",
		YouLose         = "You lose!",
		WrongNumber     = "Wrong number",
		YouTimeIsOver   = "You time is over",
		Back            = "Back",
		Restart         = "Restart",
		Ok              = "Ok",
		Title           = "Humans vs. Apes\nTest your memory!",
		Instructions    = "Instructions",
		Instructions01  = "Press START: your time is running!",
		Instructions02  = "MEMORIZE the positions of the 9 numbers.",
		Instructions03  = "Press NUMBER 1.",
		Instructions04  = "FIND the numbers 2 to 9 in the right order.",
		Instructions05  = "COMPARE your time."
	};

	protected static GameText TextRU = new GameText()
	{
		Start           = "СТАРТ!",
		Great           = "Отлично!",
		Excelent        = "Превосходно!!",
		Incredible      = "Невероятно!!!",
		ChimpanzeeTime  = "Результат шимпанзе",
		BestHumanTime   = "Лучшее время человека",
		YourTime        = "Ваше время",
		YouLose         = "Вы проиграли!",
		WrongNumber     = "Неверный\nномер",
		YouTimeIsOver   = "Время\nзакончилось",
		Back            = "Назад",
		Restart         = "Еще раз",
		Ok              = "Ok",
		Title           = "Люди против Обезьян\nПроверь свою память!",
		Instructions    = "Инструкции",
		Instructions01  = "Нажмите СТАРТ: начнется отсчет времени!",
		Instructions02  = "ЗАПОМНИТЕ позиции 9 цифр.",
		Instructions03  = "Нажмите ЦИФРУ 1.",
		Instructions04  = "НАЙДИТЕ в правильном порядке цифры от 2 до 9.",
		Instructions05  = "СРАВНИТЕ свое время."
	};

	/// <summary>
	/// Must stay below TextEN: static field initializers run in textual order, so moving this line
	/// above TextEN would leave it null.
	/// </summary>
	protected static GameText m_CurrentText = TextEN;
	public static GameText Text { get { return m_CurrentText; } }

	public static Language Lng
	{
		get { return m_Language; }
		set
		{
			m_Language = value;
			SaveLocalization();
			// A stored value outside EN and RU, such as 2, is still saved and kept in m_Language
			// but matches no case, so the previously active text set stays in use.
			switch ( m_Language )
			{
			case Language.EN:
				m_CurrentText = TextEN;
				break;
			case Language.RU:
				m_CurrentText = TextRU;
				break;
			}
		}
	}

	public static void LoadLocalization()
	{
		// With no saved key the default 0 casts to EN.
		Lng = (Language) PlayerPrefs.GetInt( "lng", 0 );
	}

	public static void SaveLocalization()
	{
		PlayerPrefs.SetInt( "lng", (int) m_Language );
	}
}
