namespace GooglePlayGames.Native {
    /// <summary>
    /// Reads and writes byte data per numbered slot. Both calls report back through the same
    /// listener.
    /// </summary>
    internal interface AppStateClient {
      // This operation will stomp over any pending write (without any callback notification).
      // The results of this operation will be reported the same way as a read of that slot.
      void
      UpdateState(int slot,
                  byte[] data,
                  GooglePlayGames.BasicApi.OnStateLoadedListener listener);

      // A call to Load will flush pending writes
      void LoadState(int slot, GooglePlayGames.BasicApi.OnStateLoadedListener listener);
    }
}
