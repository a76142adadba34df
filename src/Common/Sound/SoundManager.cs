/*
 * Plays game sound effects through one scene-wide component. Awake registers the instance, and
 * Start builds a table from SoundId to one or more clip entries and creates the audio sources.
 * PlaySound looks up an entry and sends it either to the single looping source or to a pool of
 * one-shot sources. Each entry carries its own volume and pitch, and every play is also scaled by
 * the user volume read from UserPreferences. The table and the sources are only filled in Start,
 * so Start must run before PlaySound, StopSound, SetVolume or SetIsMuted is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Common.Sound
{
    public class SoundManager : MonoBehaviour
    {
        //Singleton instance
        static SoundManager m_instance;	
        /// <summary>
        /// Prefix joined to each name below to form the full path passed to the Sound constructor,
        /// so SOUND_FILES_PATH plus CARD_DRAW gives "Audio/Sounds/card_draw".
        /// </summary>
        const string SOUND_FILES_PATH = "Audio/Sounds/";
        const string BUTTON_CLICK = "button_click3";
        const string BUTTON_RELEASE = "button_release3";
        const string BUTTON_MOVE = "button_move";
const string BUTTON_MOVE_SHOW = "original/FantasyFlightDB/Collection_Increase";
    const string BUTTON_MOVE_HIDE = "original/FantasyFlightDB/Collection_Decrease";
        const string OPTION_CLICK = "enabling";
        const string CARD_DRAW = "card_draw";
        const string CARD_PICK_UP = "original/Pandemic/sfx_card";
const string DECK_SHUFFLE = "shuffle";
        const string NIGHTMARE_APPEAR = "original/FantasyFlightDB/Nightmare_03";
        const string RULEBOOK_PAGE_TURN = "original/FreeSoundOrg/page_turn2_orig";
        const string DOOR_UNLOCK = "original/FantasyFlightDB/DoorOpen_01";
        const string PROPHECY_BACKGROUND = "prophecy_background";
        const string NIGHTMARE_DYING = "original/FantasyFlightDB/RitualCircle_02";
const string NIGHTMARE_KILL = "evil_dying4";
        const string DOOR_DRAW = "original/FantasyFlightDB/DoorCreak_03_new";
const string KEY_DISCARD = "key_discard";
        const string KEY_DISCARD2 = "original/FreeSoundOrg/key_discard2_orig";
        const string KEY_DISCARD3 = "original/FreeSoundOrg/key_discard3_orig";
        const string LABYRINTH_MOVE = "labyrinth_move";
        const string CARD_BURN = "card_burn";
        const string NIGHTMARE_BACKGROUND = "original/FreeSoundOrg/nightmare_background_orig";
        const string UI_MENU_BUTTON_PULL = "top_menu_pull";
        const string UI_MENU_BUTTON_PUSH = "top_menu_push";
        const string DISCARD_WINDOW_OPEN = "original/FantasyFlightDB/RoomFeature_01";
        const string NIGHTMARE_BUTTON = "nightmare_button";
        const string DEFEAT = "original/FantasyFlightDB/Piano Strings Transition 1";
        const string VICTORY1 = "original/FreeSoundOrg/victory1_orig";
        const string VICTORY2 = "original/FreeSoundOrg/victory2_orig";
        const string CARD_ON_DECK = "original/FantasyFlightDB/Papers_04";
const string CARD_SLIDE = "card_slide";
        const string DOOR_LOCK = "original/FreeSoundOrg/door_lock_orig";

        //Sound volume
        const float BUTTON_CLICK_VOLUME = 0.45f;
        /// <summary>
        /// These volumes are per-entry levels that PlaySound multiplies by the user volume, so
        /// CARD_PICK_UP_VOLUME 0.35 at the default user volume 0.5 plays at 0.175.
        /// </summary>
        const float BUTTON_RELEASE_VOLUME = 0.45f;
        const float BUTTON_MOVE_VOLUME = 0.8f;
        const float OPTION_CLICK_VOLUME = 0.8f;
        const float CARD_DRAW_VOLUME = 0.8f;
        const float CARD_PICK_UP_VOLUME = 0.35f;
        const float DECK_SHUFFLE_VOLUME = 0.8f;
        const float NIGHTMARE_APPEAR_VOLUME = 0.9f;
        const float RULEBOOK_PAGE_TURN_VOLUME = 0.9f;
        const float DOOR_UNLOCK_VOLUME = 1f;
        const float PROPHECY_BACKGROUND_VOLUME = 0.7f;
        const float NIGHTMARE_DYING_VOLUME = 0.75f;
const float NIGHTMARE_KILL_VOLUME = 0.4f;
        const float DOOR_DRAW_VOLUME = 1f;
const float KEY_DISCARD_VOLUME = 0.4f;
        const float KEY_DISCARD2_VOLUME = 0.6f;
        const float KEY_DISCARD3_VOLUME = 0.4f;
        const float LABYRINTH_MOVE_VOLUME = 0.5f;
        const float CARD_BURN_VOLUME = 0.6f;
    const float NIGHTMARE_BACKGROUND_VOLUME = 0.4f;
        /// <summary>
        /// Shared by both UI menu entries; only the push entry also gets its own pitch.
        /// </summary>
        const float UI_MENU_BUTTON_VOLUME = 0.65f;
        const float DISCARD_WINDOW_OPEN_VOLUME = 1f;
        const float NIGHTMARE_BUTTON_VOLUME = 0.9f;
        const float DEFEAT_VOLUME = 1f;
        const float VICTORY1_VOLUME = 1f;
        const float VICTORY2_VOLUME = 1f;
        const float CARD_ON_DECK_VOLUME = 1f;
        const float CARD_SLIDE_VOLUME = 0.3f;
        const float DOOR_LOCK_VOLUME = 1f;

        //Sound pitch
        const float BUTTON_MOVE_PITCH = 0.9f;
        /// <summary>
        /// Pitch multipliers set on the source, where 1 is normal speed; entries with no pitch
        /// constant are built with 1f, and CARD_ON_DECK_PITCH 2f plays the clip twice as fast and
        /// higher.
        /// </summary>
        const float CARD_PICK_UP_PITCH = 0.7f;
        const float NIGHTMARE_APPEAR_PITCH = 1f;
        const float NIGHTMARE_DYING_PITCH = 1.15f;
const float DOOR_DRAW_PITCH = 1.7f;
        const float CARD_BURN_PITCH = 0.75f;
        const float NIGHTMARE_BACKGROUND_PITCH = 0.7f;
        const float UI_MENU_BUTTON_PUSH_PITCH = 1.4f;
        const float DISCARD_WINDOW_OPEN_PITCH = 1.5f;
        const float NIGHTMARE_BUTTON_PITCH = 1f;
const float DEFEAT_PITCH = 0.9f;
        const float VICTORY1_PITCH = 0.95f;
        const float VICTORY2_PITCH = 1f;
        const float CARD_ON_DECK_PITCH = 2f;
        const float CARD_SLIDE_PITCH = 1.7f;
        const float DOOR_LOCK_PITCH = 0.7f;

        //Variables
        Dictionary<SoundId, List<Sound>> m_soundCollection = new Dictionary<SoundId, List<Sound>>();
        /// <summary>
        /// Pool for non-looping sounds; index 0 is created in Start, more are appended by
        /// GetAvailableAudioSource when every one is busy, and none are ever removed.
        /// </summary>
        List<AudioSource> m_audioSources;
        /// <summary>
        /// The one source reserved for looping entries; each looping PlaySound replaces whatever
        /// clip it held.
        /// </summary>
        AudioSource m_audioLooping;
        /// <summary>
        /// Unscaled volume of the current looping entry, kept so SetVolume can recompute the source
        /// volume; zero when nothing loops.
        /// </summary>
        float m_audioLoopVolume;
        /// <summary>
        /// User volume read once in Start and changed afterwards only by SetVolume; it multiplies
        /// every playback volume.
        /// </summary>
        float m_userVolume;
        /// <summary>
        /// Handle of the last fade started by StopSound, so PlaySound can cancel it before starting
        /// a new loop.
        /// </summary>
        Coroutine m_fadeCoroutine;

        /// <summary>
        /// Null until the first Awake runs; a later duplicate never replaces it.
        /// </summary>
        public static SoundManager Instance
        {
            get { return m_instance; }
        }

        void Awake()
        {
            //Check object uniqueness and singleton functioning
            if (m_instance != null && m_instance != this)
            {
                // The duplicate destroys its whole GameObject, so any other components on that
                // object go too, and the first manager stays in Instance.
                Destroy(gameObject);
            }
            else
            {
                m_instance = this;
            }
        }

        void Start()
        {
            // Fills the table before the sources exist; PlaySound needs both, so it cannot work
            // before this Start has run.
            FillSounds();
            
            //Inject Audio_Sources
            m_audioSources = new List<AudioSource>() { gameObject.AddComponent<AudioSource>() }; //At instertion 0 is a general purpose audio source
            // playOnAwake is cleared so the source stays silent until PlaySound uses it, and mute
            // starts from the saved preference.
            m_audioSources[0].playOnAwake = false;
            m_audioSources[0].mute = UserPreferences.GetSoundMuted();
            m_audioLooping = gameObject.AddComponent<AudioSource>(); //Looping audio source
            m_audioLooping.playOnAwake = false;
            m_audioLooping.loop = true;
            m_audioLooping.mute = UserPreferences.GetSoundMuted();

            // Loop volume starts at zero, so a SetVolume call before any loop plays leaves the
            // looping source at volume 0.
            m_userVolume = UserPreferences.GetSoundVolume();
            m_audioLoopVolume = 0;
        }

        /// <summary>
        /// Builds the lookup table once, and Dictionary.Add throws on a repeated SoundId, so each
        /// id has exactly one list. Lists with several entries, KeyDiscard with three and Victory
        /// with two, let GetSoundFromCollection pick one per play. The last Sound argument is the
        /// loop flag, and only ProphecyBackground and NightmareBackground pass true, so only those
        /// two go to the looping source.
        /// </summary>
        void FillSounds()
        {
            m_soundCollection.Add(SoundId.ButtonHigh, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{BUTTON_CLICK}", BUTTON_CLICK_VOLUME, 1f, false)
            });
            m_soundCollection.Add(SoundId.ButtonLow, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{BUTTON_RELEASE}", BUTTON_RELEASE_VOLUME, 1f, false)
            });
            // Show and hide share one volume and pitch and differ only in the clip.
            m_soundCollection.Add(SoundId.ButtonMoveShow, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{BUTTON_MOVE_SHOW}", BUTTON_MOVE_VOLUME, BUTTON_MOVE_PITCH, false)
            });
            m_soundCollection.Add(SoundId.ButtonMoveHide, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{BUTTON_MOVE_HIDE}", BUTTON_MOVE_VOLUME, BUTTON_MOVE_PITCH, false)
            });
            m_soundCollection.Add(SoundId.OptionElement, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{OPTION_CLICK}", OPTION_CLICK_VOLUME, 1f, false)
            });
            m_soundCollection.Add(SoundId.CardDraw, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{CARD_DRAW}", CARD_DRAW_VOLUME, 1f, false)
            });
            m_soundCollection.Add(SoundId.CardPickUp, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{CARD_PICK_UP}", CARD_PICK_UP_VOLUME, CARD_PICK_UP_PITCH, false)
            });
            m_soundCollection.Add(SoundId.DeckShuffle, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{DECK_SHUFFLE}", DECK_SHUFFLE_VOLUME, 1f, false)
            });
            m_soundCollection.Add(SoundId.NightmareAppear, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{NIGHTMARE_APPEAR}", NIGHTMARE_APPEAR_VOLUME, NIGHTMARE_APPEAR_PITCH, false)
            });
            m_soundCollection.Add(SoundId.RulebookPageTurn, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{RULEBOOK_PAGE_TURN}", RULEBOOK_PAGE_TURN_VOLUME, 1f, false)
            });
            m_soundCollection.Add(SoundId.DoorUnlock, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{DOOR_UNLOCK}", DOOR_UNLOCK_VOLUME, 1f, false)
            });
            m_soundCollection.Add(SoundId.ProphecyBackground, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{PROPHECY_BACKGROUND}", PROPHECY_BACKGROUND_VOLUME, 1f, true)
            });
            m_soundCollection.Add(SoundId.NightmareDying, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{NIGHTMARE_DYING}", NIGHTMARE_DYING_VOLUME, NIGHTMARE_DYING_PITCH, false)
            });
            m_soundCollection.Add(SoundId.NightmareKill, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{NIGHTMARE_KILL}", NIGHTMARE_KILL_VOLUME, 1f, false)
            });
            m_soundCollection.Add(SoundId.DoorDraw, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{DOOR_DRAW}", DOOR_DRAW_VOLUME, DOOR_DRAW_PITCH, false)
            });
            // Three variants with separate volumes; each play picks one of them at random.
            m_soundCollection.Add(SoundId.KeyDiscard, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{KEY_DISCARD}", KEY_DISCARD_VOLUME, 1f, false),
                new Sound($"{SOUND_FILES_PATH}{KEY_DISCARD2}", KEY_DISCARD2_VOLUME, 1f, false),
                new Sound($"{SOUND_FILES_PATH}{KEY_DISCARD3}", KEY_DISCARD3_VOLUME, 1f, false)
            });
            m_soundCollection.Add(SoundId.LabyrinthMove, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{LABYRINTH_MOVE}", LABYRINTH_MOVE_VOLUME, 1f, false)
            });
            m_soundCollection.Add(SoundId.CardBurn, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{CARD_BURN}", CARD_BURN_VOLUME, CARD_BURN_PITCH, false)
            });
            m_soundCollection.Add(SoundId.NightmareBackground, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{NIGHTMARE_BACKGROUND}", NIGHTMARE_BACKGROUND_VOLUME, NIGHTMARE_BACKGROUND_PITCH, true)
            });
            m_soundCollection.Add(SoundId.UIMenuButtonPull, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{UI_MENU_BUTTON_PULL}", UI_MENU_BUTTON_VOLUME, 1f, false)
            });
            m_soundCollection.Add(SoundId.UIMenuButtonPush, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{UI_MENU_BUTTON_PUSH}", UI_MENU_BUTTON_VOLUME, UI_MENU_BUTTON_PUSH_PITCH, false)
            });
            m_soundCollection.Add(SoundId.DiscardWindowOpen, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{DISCARD_WINDOW_OPEN}", DISCARD_WINDOW_OPEN_VOLUME, DISCARD_WINDOW_OPEN_PITCH, false)
            });
            m_soundCollection.Add(SoundId.NightmareButton, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{NIGHTMARE_BUTTON}", NIGHTMARE_BUTTON_VOLUME, 1f, false)
            });
            m_soundCollection.Add(SoundId.Defeat, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{DEFEAT}", DEFEAT_VOLUME, DEFEAT_PITCH, false)
            });
            m_soundCollection.Add(SoundId.Victory, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{VICTORY1}", VICTORY1_VOLUME, VICTORY1_PITCH, false),
                new Sound($"{SOUND_FILES_PATH}{VICTORY2}", VICTORY2_VOLUME, VICTORY2_PITCH, false)
            });
            m_soundCollection.Add(SoundId.CardOnDeck, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{CARD_ON_DECK}", CARD_ON_DECK_VOLUME, CARD_ON_DECK_PITCH, false),
            });
            m_soundCollection.Add(SoundId.CardSlide, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{CARD_SLIDE}", CARD_SLIDE_VOLUME, CARD_SLIDE_PITCH, false),
            });
            m_soundCollection.Add(SoundId.DoorLock, new List<Sound>()
            {
                new Sound($"{SOUND_FILES_PATH}{DOOR_LOCK}", DOOR_LOCK_VOLUME, DOOR_LOCK_PITCH, false),
            });

        }

        /// <summary>
        /// Waits on Time.time, which is scaled game time, so a zero time scale holds the sound
        /// back. The loop ends on the first frame where elapsed time exceeds delay, so a delay of 0
        /// still waits at least one frame.
        /// </summary>
        IEnumerator WaitThenPlay(SoundId id, float delay)
        {
            float startTime = Time.time;
            while (Time.time - startTime <= delay)
            {
                yield return null;
            }

            PlaySound(id);
        }

        /// <summary>
        /// Fades the looping source linearly from its current volume to zero over fadeTime seconds,
        /// then calls StopSound with no fade to stop and reset it. For example, a start volume of
        /// 0.2 and a fadeTime of 2 give 0.1 one second in.
        /// </summary>
        IEnumerator FadeAndStop(float fadeTime)
        {
            //Get starting volume level
            float startVolume = m_audioLooping.volume;

            float startTime = Time.time;
            while ((Time.time - startTime) <= fadeTime)
            {
                // Fraction of fadeTime elapsed; Mathf.Lerp clamps it to 0..1, so a late frame
                // cannot push the volume below zero.
                float timeValue = ((Time.time - startTime) / fadeTime);
                m_audioLooping.volume = Mathf.Lerp(startVolume, 0f, timeValue);
                yield return null;
            }

            StopSound();
        }

        /// <summary>
        /// Indexing throws KeyNotFoundException for an id never added in FillSounds. The integer
        /// Random.Range excludes its upper bound, so for Victory it returns index 0 or 1.
        /// </summary>
        private Sound GetSoundFromCollection(SoundId id)
        {
            List<Sound> soundArray = m_soundCollection[id];
            if (soundArray.Count <= 0)
            {
                Debug.Log("Error: No sound object associated with SoundId");
                return null;
            }
            else
            {
                return soundArray[Random.Range(0, soundArray.Count)];
            }
        }

        /// <summary>
        /// Reuses the first pooled source that is not playing, scanning from index 0. Pitch is a
        /// property of the source, so retuning a busy source would also change what it is already
        /// playing.
        /// </summary>
        private AudioSource GetAvailableAudioSource()
        {
            foreach (AudioSource source in m_audioSources)
            {
                if (!source.isPlaying)
                {
                    return source;
                }
            }
            //If none are available create a new one, save it for future use and return it
            AudioSource newSource = gameObject.AddComponent<AudioSource>();
            newSource.playOnAwake = false;
            newSource.mute = UserPreferences.GetSoundMuted();
            m_audioSources.Add(newSource);
            return newSource;
        }

        /// <summary>
        /// Looping entries go to the single looping source and replace the current loop. Other
        /// entries go to a free pooled source with their pitch set, and PlayOneShot scales the
        /// entry volume by the user volume.
        /// </summary>
        public void PlaySound(SoundId id)
        {
            //Get the sound object from the collection
            Sound sound = GetSoundFromCollection(id);

            if (sound.GetLoop())
            {
                //If it is loopable clip it has to called again to replay
                // A fade still running would lower and then stop the new loop.
                if (m_fadeCoroutine != null)
                {
                    StopCoroutine(m_fadeCoroutine);
                }
                m_audioLooping.clip = sound.GetAudioClip();
                m_audioLooping.pitch = sound.GetPitch();
                // The source gets the scaled volume while m_audioLoopVolume keeps the entry level:
                // NightmareBackground 0.4 at user volume 0.5 plays at 0.2, and a later
                // SetVolume(1) raises it to 0.4.
                m_audioLooping.volume = sound.GetVolume() * m_userVolume;
                m_audioLoopVolume = sound.GetVolume();
                m_audioLooping.Play();
            }
            else
            {
                AudioSource source = GetAvailableAudioSource();
                source.pitch = sound.GetPitch();
                // PlayOneShot takes the volume as an argument, so the pooled source's own volume
                // is never set here, and SetVolume does not change one-shots already playing.
                source.PlayOneShot(sound.GetAudioClip(), sound.GetVolume() * m_userVolume);
            }
        }

        //Public method to stop a sound when looping, also receives a fade time if necessary
        public void StopSound(float fadeTime = 0)
        {
            // A positive fadeTime hands the work to FadeAndStop, which ends by calling this method
            // with zero; zero or a negative value stops at once.
            if (fadeTime > 0)
            {
                m_fadeCoroutine = StartCoroutine(FadeAndStop(fadeTime));
            }
            else
            {
                //Only loopable sounds should be stopped manually
                m_audioLooping.Stop();
                // Clearing the clip and resetting m_audioLoopVolume to zero leaves the looping
                // source idle, and a later SetVolume then sets its volume to 0 until the next loop
                // plays.
                m_audioLooping.clip = null;
                m_audioLooping.volume = m_userVolume;
                m_audioLoopVolume = 0;
            }
        }

        //Play delayed, only for non loopable sounds
        public void PlayDelayed(SoundId id, float delay)
        {
            // The coroutine calls PlaySound when the delay has passed; its handle is not kept, so
            // StopSound cannot cancel it.
            StartCoroutine(WaitThenPlay(id, delay));
        }

        //Public method to mute all the sounds
        public void SetIsMuted(bool isMuted)
        {
            // Covers every pooled source created so far plus the looping source; nothing is
            // written to UserPreferences here.
            foreach (AudioSource source in m_audioSources)
            {
                source.mute = isMuted;
            }
            m_audioLooping.mute = isMuted;
        }

        //Public method to sets the volume for all the audio sources
        public void SetVolume(float volume)
        {
            // Only the looping source is updated now, from its stored unscaled level; one-shots
            // use the new value from their next PlaySound.
            m_userVolume = volume;
            m_audioLooping.volume = m_audioLoopVolume * m_userVolume;
        }
    }
}
