// Stands in for shell32.dll (SHChangeNotify). There is no Windows shell here that caches file
// associations, so a change notification has no one to tell.
extern "C"
{
	void SHChangeNotify(int wEventId, unsigned int uFlags, void* dwItem1, void* dwItem2)
	{
		(void)wEventId; (void)uFlags; (void)dwItem1; (void)dwItem2;
	}
}
