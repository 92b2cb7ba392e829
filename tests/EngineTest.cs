using System.Globalization;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh engine and builds its scene as the engine would load it.
public abstract class EngineTest {
	protected EngineTest() {
		Engine.Reset();
	}

	// A component on a new object; setup runs before Awake and OnEnable, like a scene's inspector values.
	protected static T Add<T>(string name, Action<T> setup = null) where T : Component, new() {
		GameObject go = Hidden(name);
		T c = go.AddComponent<T>();
		setup?.Invoke(c);
		go.SetActive(true);
		return c;
	}

	protected static GameObject Hidden(string name) {
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	protected static GameObject Child(GameObject parent, string name) {
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	protected static void Language(string culture) {
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
	}

	protected static string[] Said(string prefix) {
		return Engine.log.Where(l => l.StartsWith(prefix)).ToArray();
	}

	protected static string Today => DateTime.Today.Year.ToString() + DateTime.Today.DayOfYear.ToString();
}
