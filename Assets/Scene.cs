/*
 * The scenes that are loaded by their enum name (Application.LoadLevel(Scene.Menu.ToString())):
 * "Menu" and "Empty", the same names as Constants.Scenes.
 */
public enum Scene
{
    Menu,
    Empty
}
