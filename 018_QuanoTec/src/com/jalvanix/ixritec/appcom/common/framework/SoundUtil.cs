/*
 * Plays WAV files with System.Media.SoundPlayer; Test plays the path held in ResourceKeys.akro().
 */
using System;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    public class SoundUtil
    {
        public static void PlaySound(String wavFileName)
        {
            System.Media.SoundPlayer common = new System.Media.SoundPlayer();
            common.SoundLocation = wavFileName;
            // Load runs synchronously, so load errors surface here; Play then returns while
            // playback continues.
            common.Load();
            common.Play();
        }

        public static void Test()
        {
            PlaySound(Core2.ResourceKeys.akro());
        }
    }
}
