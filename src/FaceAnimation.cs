/*
 * Shows a face on the big character by setting its sprite to "big_" plus the face name.
 */
using com.dornetro.unityLibraries.LS;

public class FaceAnimation {

	// 大画像の表情を変える（例：sakura_warai）
	public static void change_face(string face) {
		ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"], "big_" + face);
	}
}
