/// <summary>
/// Codes client start-up stages (init, unzip, download, resource load, login auth, game login) as 1
/// to 13, mostly as start and end pairs.
/// </summary>
public enum CLIENT_ACT_LOG
{
	LOG_CLIENT_INIT = 1,
	LOG_UNZIP_START = 2,
	LOG_UNZIP_END = 3,
	LOG_CLIENT_DOWN = 4,
	LOG_CLIENT_DOWN_END = 5,
	LOG_CLIENT_RES_LOAD = 6,
	LOG_CLIENT_RES_LOAD_END = 7,
	LOG_LOGIN_AUTH = 8,
	LOG_LOGIN_AUTH_RESULT = 9,
	LOG_LOGIN_GAME_AUTH = 10,
	LOG_LOGIN_GAME_AUTH_ERROR = 11,
	LOG_LOGIN_GAME = 12,
	LOG_LOGIN_GAME_END = 13,
}
