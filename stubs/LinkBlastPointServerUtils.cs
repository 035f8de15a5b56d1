// Stand-in for the point server and its client: one balance per key, kept in PointServer.txt in
// the working directory. It gives no point of its own; points come only from ServerPointUp.
using System.Collections.Generic;
using System.IO;

public class LinkBlastPointServerUtils {
	public enum PointUpResult { Success, Failure }

	// Set only by a test's own call: the server then cannot be reached.
	public static bool unreachable = false;
	const string file = "PointServer.txt";
	static LinkBlastPointServerUtils instance;

	public static LinkBlastPointServerUtils GetInstance() {
		if (instance == null) instance = new LinkBlastPointServerUtils();
		return instance;
	}

	// The balance of the key, 0 for a new key, or -1 when the server cannot be reached. The
	// second argument is not used here.
	public int GetPointByServer(string key, int option) {
		if (unreachable) return -1;
		int point;
		return ReadBalances().TryGetValue(key, out point) ? point : 0;
	}

	public PointUpResult ServerPointUp(int point, string key) {
		if (unreachable) return PointUpResult.Failure;
		Dictionary<string, int> balances = ReadBalances();
		balances[key] = GetPointByServer(key, 0) + point;
		WriteBalances(balances);
		return PointUpResult.Success;
	}

	// Subtracts when the balance covers it. The tags only name the spend.
	public bool ServerPointUse(string key, int point, string[] tags) {
		int balance = GetPointByServer(key, 0);
		if (balance < point) return false;
		Dictionary<string, int> balances = ReadBalances();
		balances[key] = balance - point;
		WriteBalances(balances);
		return true;
	}

	public static void ClearBalances() {
		File.Delete(file);
	}

	static Dictionary<string, int> ReadBalances() {
		Dictionary<string, int> balances = new Dictionary<string, int>();
		if (File.Exists(file)) {
			foreach (string line in File.ReadAllLines(file)) {
				string[] pair = line.Split('\t');
				balances[pair[0]] = int.Parse(pair[1]);
			}
		}
		return balances;
	}

	static void WriteBalances(Dictionary<string, int> balances) {
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, int> pair in balances) lines.Add(pair.Key + "\t" + pair.Value);
		File.WriteAllLines(file, lines);
	}
}
