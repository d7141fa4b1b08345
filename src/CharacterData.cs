/*
 * Serializable profile holding id, name, avatar, flag code and equipped item codes. It can be
 * built empty, from given fields plus a comma-separated item string, or at random for bots.
 * GetItemStaticOf finds the equipped item of a given type through ItemStatic.dict.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CharacterData {
	
	public string id;
	public bool isBot;
	public bool isAIBot;
	public string name;
	public string avatarURL;
	public List<string> equippedItemList;
	public string flagCode;
	
	public CharacterData() {
		equippedItemList = new List<string>();
		this.flagCode = "undefined";
	}
	
	public CharacterData(string id, string name, string avatarURL, string flagCode, string list) {
		this.isBot = false;
		this.isAIBot = false;
		this.id = id;
		this.name = name;
		this.avatarURL = avatarURL;
		this.flagCode = flagCode;
		this.equippedItemList = new List<string>(GetStrngToArray(list));
	}
	
	/* randomly generates character data */
	string[] firstName = new string[] {
		"Vegetable",
		"Apartment",
		"Cassette",
		"Umbrella",
		"Board",
		"Bright",
		"Tomorrow",
		"Summer",
		"Plane",
		"Heart",
		"Wandering",
		"Optimistic",
		"Pretentious",
		"Impossible",
		"Cherry",
		"Whimpering",
		"Francesco",
		"Chrome",
		"Jolly",
		"Opposing",
		"NonStop",
		"ThreeToed",
		"Tense",
		"Whimsical",
		"Engrossing",
		"Poser",
		"Bronze",
		"Stinging",
		"Glamourous",
		"Unusual",
		"Open",
		"Scary",
		"Gruff",
		"StirCrazy",
		"Adjunct",
		"Monocled"
	};
	string[] lastName = new string[] {
		"Vacation",
		"Smoke", 
		"Stone",
		"Rose",
		"Glove",
		"Night",
		"Rainbow",
		"Chopstick",
		"Duck",
		"Bread",
		"Cornball",
		"Artist",
		"Mage",
		"Enigma",
		"Knight",
		"Beetle",
		"Cavaliere",
		"Legend",
		"Master",
		"Specter",
		"Npc",
		"Wrecker",
		"Centipede",
		"Sorcerer",
		"Jester",
		"Medusa",
		"Doge",
		"Cow",
		"Coin",
		"Nerd",
		"Fish",
		"Nimrod",
		"Toucan",
		"Zombie",
		"Scorpio"
	};
	
	string[] iconURL = new string[] {
    	"http://avatars.example/bot01.png", 
        "http://avatars.example/bot02.png",
        "http://avatars.example/bot03.png",
        "http://avatars.example/bot04.png",
        "http://avatars.example/bot05.png",
        "http://avatars.example/bot06.png",
        "http://avatars.example/bot07.png",
        "http://avatars.example/bot08.png",
        "http://avatars.example/bot09.png",
        "http://avatars.example/bot10.png",
        "http://avatars.example/bot11.png"
	};
	string[] equipData = new string[] {"aGun01", "sGun01", "scope01", "glove01", "bullet01", "license01"};
	public CharacterData(bool isBot, bool isAIBot = false) {
		this.isBot = isBot;
		this.isAIBot = isAIBot;
		// Integer Random.Range excludes its max, so ids run from Guest_1111111 to Guest_9999998.
		id = "Guest_" + Random.Range(1111111, 9999999);
		// Non-AI bots join a first word, a last word and a number from 100 to 999998, for example
		// "Cherry" + "Duck" + 4521. AI bots are all named AIBot.
		name = (!isAIBot)? firstName[Random.Range(0, firstName.Length)] + lastName[Random.Range(0, lastName.Length)] + Random.Range(100, 999999) : "AIBot";
		avatarURL = (!isAIBot)? iconURL[Random.Range(0, iconURL.Length)] : "sample-icon2";
		// The cast picks one of FlagCodeEnum's values 1 through 91.
		flagCode = ((FlagCodeEnum)Random.Range(1, 92)).ToString();
		equippedItemList = new List<string>(GetStringToBotArray());
		
	}
	
	string[] GetStrngToArray(string list) {
		string[] arr = list.Split(',');
		// Any string that does not split into exactly six codes falls back to the equipData array.
		// For example, "a,b,c" yields the defaults, and an empty string splits into one element
		// and does the same.
		if (arr.Length != 6) {
			return equipData;
		}
		else return arr;
	}
	
	string[] GetStringToBotArray() {
		// Codes always come in the same six-slot order, each a prefix plus "0" and one digit:
		// scope 1 to 7, glove 1 to 5, and the others 1 to 4.
		string itemCodes = string.Format("aGun0{0},sGun0{1},scope0{2},glove0{3},bullet0{4},license0{5}",
			Random.Range(1, 5),
			Random.Range(1, 5),
			Random.Range(1, 8),
			Random.Range(1, 6),
			Random.Range(1, 5),
			Random.Range(1, 5));
		string[] arr = itemCodes.Split(',');
		return arr;
	}
	
	public ItemStatic GetItemStaticOf(DCItemType itemType) {
		// Returns the first equipped item of the given type, or null when the list is null or no
		// item matches.
		if(equippedItemList == null) return null;
		for (int i = 0; i < equippedItemList.Count; i++) {
			if (ItemStatic.dict[equippedItemList[i]].itemType == itemType) {
				return ItemStatic.dict[equippedItemList[i]];
			}
		}
		return null;
	}
}
