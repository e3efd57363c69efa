/*
 * Moves a select-screen effect particle by a fixed integer speed each update, wrapping it to the
 * opposite edge once it passes 18 pixels beyond the right edge or above the top.
 */
namespace BDF2007
{
	//==============================================================================
	// ■ fire_object
	//------------------------------------------------------------------------------
	// セレクト画面の効果線です。3D垂直スクロールみたいなものです。
	//==============================================================================
	class fire_object
	{
		//--------------------------------------------------------------------------
		// ● フレーム更新
		//--------------------------------------------------------------------------
		public void update(){
			// Only rightward and upward exits wrap: X resets to 0 and Y to the screen height. A
			// particle that leaves by the left or bottom keeps going.
			X += VectorX;
			Y += VectorY;
			if(X > BDF.Game_Screen.Screen.Width + 18){
				X = 0;
			}
			if(Y < (-18)){
				Y = BDF.Game_Screen.Screen.Height;
			}
		}
		public fire_object(int x, int y, int VectorX, int VectorY){
			X = x;
			Y = y;
			this.VectorX = VectorX;
			this.VectorY = VectorY;
			
		}
		public int X;
		public int Y;
		public int VectorX;
		public int VectorY;
		/// <summary>
		/// Path of the particle's image, which is the same for every instance.
		/// </summary>
		public string pictuer_name = "./dat/select/sl_fire.png";
	}
}
