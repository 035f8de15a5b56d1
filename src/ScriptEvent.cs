/*
 * Holds the handlers for event-script commands. Each handler receives one script line split into
 * words, with its arguments starting at words[1], as in lines like "text ...@ sakura_ikari" or
 * "flag storyEvent3 true". The three text styles (mini face, big face, text only) each clear the
 * other two. Each also applies the same trailing-'@' rule: it sets GameScript.eventPause and drops
 * the '@' before display. The remaining handlers set flags, play sounds, show the item window, or
 * route object moves and redraws to the room given by Globals.nowRoom.
 */
using UnityEngine;
using System;
using com.dornetro.unityLibraries.LS;

public class ScriptEvent        //スクリプト読込み用クラス
{
	//テキスト表示：テキストと顔の画像（例：「text こんにちは@ sakura_warai」）*もし全角＠以外の文字が入ってたら改行
    public static void text(string[] words)
    {
		// Clears the big and text-only areas so only one text style shows at a time.
		GameScript.textAreaBig1.text = string.Empty;
        GameScript.ObjectMoveOut (GameScript.GO["BigCharacter"]);
        GameScript.textAreaOnly.text = string.Empty;
        GameScript.ObjectMoveOut (GameScript.GO["NoCharacter"]);

		string str;
		// When no text word is given, this single space gives the trailing-character check a
		// character to read.
		str = " ";	//エラー防止
        if (words.Length >= 2)
        {
            str = words[1];
        }
		// Example: "微かな魔力を感じます@" sets eventPause and displays "微かな魔力を感じます".
		if((str.Substring(str.Length-1,1)) == "@"){
       		GameScript.eventPause = true;
			str = str.Substring(0,str.Length-1);
		}
        GameScript.textArea.text = str;
        if (words.Length >= 3)
        {
			//ミニ画像を表示
            string imageName = words[2];
            string[] splitStr;
            // The face name is split at '_'. For example, "sakura_ikari" selects
            // "mini_sakura_body" for the body and "mini_sakura_ikari" for the face.
            splitStr = imageName.Split('_');
            ImageUtils.ChangeSprite(GameScript.GO["MiniCharacter"].transform.Find("MiniBody"),"mini_" + splitStr[0] + "_body");
            ImageUtils.ChangeSprite(GameScript.GO["MiniCharacter"].transform.Find("MiniFace"),"mini_" + words[2]);
            GameScript.ObjectMoveIn (GameScript.GO["MiniCharacter"]);
        }
        else
        {
			//ミニ画像を非表示
            GameScript.ObjectMoveOut (GameScript.GO["MiniCharacter"]);
        }
    }

	//テキスト表示：テキストと顔の画像（例：「textbig こんにちは@ sakura_warai」）*もし全角＠以外の文字が入ってたら改行
    public static void textbig(string[] words)
    {
        GameScript.textArea.text = string.Empty;
        GameScript.ObjectMoveOut (GameScript.GO["MiniCharacter"]);
        GameScript.textAreaOnly.text = string.Empty;
        GameScript.ObjectMoveOut (GameScript.GO["NoCharacter"]);

		string str;
		str = " ";	//エラー防止
        if (words.Length >= 2)
        {
            str = words[1];
        }
		if((str.Substring(str.Length-1,1)) == "@"){
			GameScript.eventPause = true;
			str = str.Substring(0,str.Length-1);
		}
        // The same text is written to both big text areas.
        GameScript.textAreaBig1.text = str;
		GameScript.textAreaBig2.text = str;
        if (words.Length >= 3)
        {
			//大画像を表示
			FaceAnimation.change_face(words[2]);
			GameScript.ObjectMoveIn (GameScript.GO["BigCharacter"]);

			//bigotherを消去
			GameScript.ObjectMoveOut (GameScript.GO["BigOther"]);
        }
        else
        {
			//大画像を非表示
            GameScript.ObjectMoveOut (GameScript.GO["BigCharacter"]);

			//big otherを表示
			GameScript.ObjectMoveIn(GameScript.GO["BigOther"]);
        }
    }

	//テキスト表示：テキストのみ（例：「textonly きゃあっつ！@」）*もし全角＠以外の文字が入ってたら改行
    public static void textonly(string[] words)
    {
        GameScript.textArea.text = string.Empty;
		GameScript.ObjectMoveOut (GameScript.GO["MiniCharacter"]);
		GameScript.textAreaBig1.text = string.Empty;
        GameScript.ObjectMoveOut (GameScript.GO["BigCharacter"]);
        
		string str;
		str = " ";	//エラー防止
		// The text-only panel is shown only when the line carries text.
		if (words.Length >= 2)
        {
            str = words[1];
            GameScript.ObjectMoveIn (GameScript.GO["NoCharacter"]);
        }
        else
        {
            GameScript.ObjectMoveOut (GameScript.GO["NoCharacter"]);
        }
		if((str.Substring(str.Length-1,1)) == "@"){
       		GameScript.eventPause = true;
			str = str.Substring(0,str.Length-1);
		}

		GameScript.textAreaOnly.text = str;
    }

	//テキスト非表示，テキストボードを表示する
    public static void textareaout(string[] words)
    {
		// Clears and hides every text panel. The text is still written to textAreaOnly, but
		// NoCharacter is not moved in.
		GameScript.textArea.text = string.Empty;
		GameScript.ObjectMoveOut (GameScript.GO["MiniCharacter"]);
		GameScript.textAreaBig1.text = string.Empty;
        GameScript.ObjectMoveOut (GameScript.GO["BigCharacter"]);
        GameScript.textAreaOnly.text = string.Empty;
        GameScript.ObjectMoveOut (GameScript.GO["NoCharacter"]);
        
		string str;
		str = " ";	//エラー防止
        if (words.Length >= 2)
        {
            str = words[1];
        }
		if((str.Substring(str.Length-1,1)) == "@"){
       		GameScript.eventPause = true;
			str = str.Substring(0,str.Length-1);
		}

		GameScript.textAreaOnly.text = str;
    }

	//フラグ管理
    public static void flag(string[] words)
    {
        //flag 4 true -1-　で取った
        if (words[2] == "true") {
			// For example, "flag storyEvent3 true" sets storyEvent3. Values other than exactly
			// "true" or "false" only log an error and leave the flag unchanged.
			Globals.flags[words[1]] = true;
        }
		//flag 4 false -1-　では使ってません
        else if (words[2] == "false") {
			Globals.flags[words[1]] = false;
		}
		else{
			Debug.LogError("ScriptEvent : syntax error itemget true or false");
		}
    }

	//アイテム・背景画像を調べる
	public static void CallChangeImagesByFlag(){
        // Redraws whichever room Globals.nowRoom names (1..6); any other value only logs an error.
        if(Globals.nowRoom == 1) Room1.ChangeImagesByFlag();
        else if(Globals.nowRoom == 2) Room2.ChangeImagesByFlag();
        else if(Globals.nowRoom == 3) Room3.ChangeImagesByFlag();
        else if(Globals.nowRoom == 4) Room4.ChangeImagesByFlag();
        else if(Globals.nowRoom == 5) Room5.ChangeImagesByFlag();
        else if(Globals.nowRoom == 6) Room6.ChangeImagesByFlag();
        else Debug.LogError("ScriptEvent : CallChangeImagesByFlag() script not found");
	}

	//ボイス

    public static void voice(string[] words)
    {
        // For example, "voice 14" plays "Sound/Voice/14".
        Sound.PlaySE("Sound/Voice/" + words[1], 0, 1f);
    }

	//効果音
    public static void se(string[] words)
    {
        Sound.PlaySE("Sound/" + words[1]);
    }

	//BGM
    public static void bgm(string[] words)
    {
        Sound.PlayBGM("Sound/" + words[1]);
    }

	//物語中にオブジェクトの表示・非表示を操作する
	//部屋毎に用意されているオブジェクトデータから別のシーンのデータにアクセスできないのでelseで用意しました
    public static void objectmovein(string[] words) {
        // Looks up words[1] in the current room's GO dictionary. A nowRoom outside 1..6 matches no
        // branch and nothing moves.
        if (Globals.nowRoom == 1)
        {
            GameScript.ObjectMoveIn(Room1.GO [words[1]]);
        }
        else if (Globals.nowRoom == 2)
        {
            GameScript.ObjectMoveIn(Room2.GO [words[1]]);
        }
        else if (Globals.nowRoom == 3)
        {
            GameScript.ObjectMoveIn(Room3.GO [words[1]]);
        }
        else if (Globals.nowRoom == 4)
        {
            GameScript.ObjectMoveIn(Room4.GO [words[1]]);
        }
        else if (Globals.nowRoom == 5)
        {
            GameScript.ObjectMoveIn(Room5.GO [words[1]]);
        }
        else if (Globals.nowRoom == 6)
        {
            GameScript.ObjectMoveIn(Room6.GO [words[1]]);
        }
    }

    public static void objectmoveout(string[] words){
        if (Globals.nowRoom == 1)
        {
            GameScript.ObjectMoveOut(Room1.GO [words[1]]);
        }
        else if (Globals.nowRoom == 2)
        {
            GameScript.ObjectMoveOut(Room2.GO [words[1]]);
        }
        else if (Globals.nowRoom == 3)
        {
            GameScript.ObjectMoveOut(Room3.GO [words[1]]);
        }
        else if (Globals.nowRoom == 4)
        {
            GameScript.ObjectMoveOut(Room4.GO [words[1]]);
        }
        else if (Globals.nowRoom == 5)
        {
            GameScript.ObjectMoveOut(Room5.GO [words[1]]);
        }
        else if (Globals.nowRoom == 6)
        {
            GameScript.ObjectMoveOut(Room6.GO [words[1]]);
        }
    }

	//アイテムゲットのウインドウを表示		
	// itemgestwindow 3　->　アイテム欄で3をゲットしたよウインドウ表示（おひなまパートのみでしようしています）
    public static void itemgetwindow(string[] words){
		// For example, "itemgetwindow 3" shows sprite "item_get_3" in the ItemGet window and
		// activates it.
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_" + words[1]);
        Control.subLayouts ["ItemGet"].SetActive (true);
		Sound.PlaySE("Sound/Item_Get");
	}
}
