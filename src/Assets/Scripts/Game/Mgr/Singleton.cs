using UnityEngine;

// 씬에 없으면 자기 GameObject를 만들어 붙는 매니저 싱글톤.
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance {
		get {
			// Looks in the scene first. A new GameObject named after the type is created only when
			// none exists.
			if (instance == null)
				instance = FindObjectOfType<T>();
			if (instance == null)
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return instance;
		}
	}
}
