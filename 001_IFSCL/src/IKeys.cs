/// <summary>
/// Contract for adding a char, removing one and handling keyboard shortcuts.
/// </summary>
public interface IKeys
{
	void AddChar(char _char);

	void RemoveChar();

	void OnKeyboardShortcuts();
}
