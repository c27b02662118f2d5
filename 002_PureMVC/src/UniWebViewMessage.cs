/*
 * Parses a web view message string into scheme, path and unescaped query arguments as the struct
 * is built. Without a "://" separator it only logs an error and leaves those properties null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public struct UniWebViewMessage {
	public UniWebViewMessage(string rawMessage) : this() {
		this.rawMessage = rawMessage;
		string[] schemeSplit = rawMessage.Split(new string[] {"://"}, StringSplitOptions.None);

		if (schemeSplit.Length >= 2) {
			scheme = schemeSplit[0];
			string fullPath = string.Empty;
			for (int i=1; i<schemeSplit.Length; i++) {
				fullPath+=schemeSplit[i];
			}
			string[] pathSplit = fullPath.Split("?"[0]);
			path = pathSplit[0];

			args = new Dictionary<string, string>();
			if (pathSplit.Length > 1) {
				string[] argsPair = pathSplit[1].Split("&"[0]);
				foreach (string pair in argsPair) {
					string[] argPair = pair.Split("="[0]);
					if (argPair.Length > 1) {
						args[argPair[0]] = WWW.UnEscapeURL(argPair[1]);
					}
				}
			}
		} else {
			Debug.LogError("Bad url scheme. Can not be parsed to UniWebViewMessage: "+rawMessage);
		}
	}
	
	public string rawMessage {
		get;
		private set;
	}
	
	public string scheme {
		get;
		private set;
	}
	
	public string path {
		get;
		private set;
	}
	
	public Dictionary<string, string> args {
		get;
		private set;
	}
}
