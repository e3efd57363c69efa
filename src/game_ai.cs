/*
 * Declares a Game_AI class that has no members.
 */
namespace BDF2007 {
	class Game_AI {
	}
}
