/*
 * Forwards C# calls to static methods of the Java class up/GameServices through Unity's low-level
 * AndroidJNI API. The calls are grouped into nested static classes by feature, and the Java name
 * carries a prefix, so Leaderboards.submitScore calls leaderboards_submitScore. Every method runs
 * the same steps: attach the thread, look up the class and method ID, fill a jvalue array in
 * signature order, make the call, then release each local reference it created. Nothing is cached
 * or shared between calls. Only isSignedIn returns a value, and the nested enums, constants and
 * field classes hold plain data.
 */
#region References

using UnityEngine;

#endregion

namespace ELLEDEX.AndroidPlugin
{
    public static class GameServices
    {
        /// <summary>
        /// The signature "()Z" means no parameters and a Java boolean result, which
        /// CallStaticBooleanMethod returns as a C# bool.
        /// </summary>
        public static bool isSignedIn()
        {
            // JNI calls only work on a thread the Java VM knows about, so each bridge method
            // attaches the calling thread first, whichever thread that is.
            AndroidJNI.AttachCurrentThread();
            // FindClass returns a local reference that is released at the end, so repeated calls
            // do not fill the JNI local reference table.
            var cls = AndroidJNI.FindClass("up/GameServices");
            // A method ID is not an object reference, so unlike cls it is never passed to
            // DeleteLocalRef.
            var method = AndroidJNI.GetStaticMethodID(cls, "isSignedIn", "()Z");
            // The array is empty because the signature declares no parameters.
            var agrs = new jvalue[0];
            var result = AndroidJNI.CallStaticBooleanMethod(cls, method, agrs);
            // result is already a copied C# bool, so releasing the class reference before
            // returning does not change it.
            AndroidJNI.DeleteLocalRef(cls);
            return result;
        }

        /// <summary>
        /// The signature "()V" takes no arguments and returns nothing, so no outcome of the Java
        /// call reaches C#.
        /// </summary>
        public static void signIn()
        {
            AndroidJNI.AttachCurrentThread();
            var cls = AndroidJNI.FindClass("up/GameServices");
            var method = AndroidJNI.GetStaticMethodID(cls, "signIn", "()V");
            var agrs = new jvalue[0];
            AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
            AndroidJNI.DeleteLocalRef(cls);
        }

        /// <summary>
        /// Same call pattern as signIn, aimed at the Java signOut method with the same "()V"
        /// signature.
        /// </summary>
        public static void signOut()
        {
            AndroidJNI.AttachCurrentThread();
            var cls = AndroidJNI.FindClass("up/GameServices");
            var method = AndroidJNI.GetStaticMethodID(cls, "signOut", "()V");
            var agrs = new jvalue[0];
            AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
            AndroidJNI.DeleteLocalRef(cls);
        }

        #region Nested type: Leaderboards

        /// <summary>
        /// Leaderboard calls, each mapped to a Java method with the leaderboards_ prefix.
        /// </summary>
        public static class Leaderboards
        {
            /// <summary>
            /// Matches "(Ljava/lang/String;J)V": slot 0 is a Java String made from itemid, and slot
            /// 1 is a long, where J is the JNI code for long.
            /// </summary>
            public static void submitScore(string itemid, long score)
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "leaderboards_submitScore", "(Ljava/lang/String;J)V");
                var agrs = new jvalue[2];
                // NewStringUTF creates a new local Java string, so it must stay alive until
                // CallStaticVoidMethod and be deleted afterwards.
                agrs[0].l = AndroidJNI.NewStringUTF(itemid);
                // jvalue is a union, so the field written must match the signature's type code: j
                // for J. Writing another field would pass the wrong bits.
                agrs[1].j = score;
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                // Only the .l slot holds a reference. The long in slot 1 is a plain value with
                // nothing to release.
                AndroidJNI.DeleteLocalRef(agrs[0].l);
                AndroidJNI.DeleteLocalRef(cls);
            }

            public static void showAll()
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "leaderboards_showAll", "()V");
                var agrs = new jvalue[0];
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                AndroidJNI.DeleteLocalRef(cls);
            }

            /// <summary>
            /// Passes one Java String built from leaderboardId, as "(Ljava/lang/String;)V"
            /// requires, and releases it after the call.
            /// </summary>
            public static void show(string leaderboardId)
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "leaderboards_show", "(Ljava/lang/String;)V");
                var agrs = new jvalue[1];
                agrs[0].l = AndroidJNI.NewStringUTF(leaderboardId);
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                AndroidJNI.DeleteLocalRef(agrs[0].l);
                AndroidJNI.DeleteLocalRef(cls);
            }
        }

        #endregion

        #region Nested type: Achievements

        /// <summary>
        /// Achievement calls, each mapped to a Java method with the achievements_ prefix.
        /// </summary>
        public static class Achievements
        {
            /// <summary>
            /// The id goes over as the single Java String argument and is deleted once the call
            /// returns.
            /// </summary>
            public static void unlock(string itemid)
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "achievements_unlock", "(Ljava/lang/String;)V");
                var agrs = new jvalue[1];
                agrs[0].l = AndroidJNI.NewStringUTF(itemid);
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                AndroidJNI.DeleteLocalRef(agrs[0].l);
                AndroidJNI.DeleteLocalRef(cls);
            }

            public static void increment(string itemid, int numSteps)
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "achievements_increment", "(Ljava/lang/String;I)V");
                var agrs = new jvalue[2];
                agrs[0].l = AndroidJNI.NewStringUTF(itemid);
                agrs[1].i = numSteps;
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                AndroidJNI.DeleteLocalRef(agrs[0].l);
                AndroidJNI.DeleteLocalRef(cls);
            }

            /// <summary>
            /// Takes no arguments and returns nothing, so the only local reference to release is
            /// the class.
            /// </summary>
            public static void load()
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "achievements_load", "()V");
                var agrs = new jvalue[0];
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                AndroidJNI.DeleteLocalRef(cls);
            }

            public static void show()
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "achievements_show", "()V");
                var agrs = new jvalue[0];
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                AndroidJNI.DeleteLocalRef(cls);
            }

            #region Nested type: Achievement

            /// <summary>
            /// Plain data holder with no behavior. No method in this class creates or reads one.
            /// </summary>
            public class Achievement
            {
                #region Type enum

                /// <summary>
                /// Values follow declaration order: TYPE_STANDARD is 0 and TYPE_INCREMENTAL is 1.
                /// Reordering the members would change these numbers.
                /// </summary>
                public enum Type
                {
                    TYPE_STANDARD,
                    TYPE_INCREMENTAL
                }

                #endregion

                #region State enum

                /// <summary>
                /// Implicit values are STATE_UNLOCKED 0, STATE_REVEALED 1 and STATE_HIDDEN 2.
                /// </summary>
                public enum State
                {
                    STATE_UNLOCKED,
                    STATE_REVEALED,
                    STATE_HIDDEN
                }

                #endregion

                public string id;
                public string name;
                public string description;
                public Type type;
                public State state;
                public int totalSteps; // Incremental
                public int currentSteps; // Incremental
            }

            #endregion
        }

        #endregion

        #region Nested type: AppState

        /// <summary>
        /// Calls keyed by an int state key that pass byte data to Java methods with the appState_
        /// prefix.
        /// </summary>
        public static class AppState
        {
            /// <summary>
            /// Matches "(ILjava/lang/String;[B)V": an int key in .i, then a version String and a
            /// byte array in .l. Only the two object slots are released afterwards.
            /// </summary>
            public static void resolve(int stateKey, string resolvedVersion, byte[] mergedData)
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "appState_resolve", "(ILjava/lang/String;[B)V");
                var agrs = new jvalue[3];
                agrs[0].i = stateKey;
                agrs[1].l = AndroidJNI.NewStringUTF(resolvedVersion);
                // ToByteArray creates a new Java byte[] local reference holding a copy of the C#
                // array's contents.
                agrs[2].l = AndroidJNI.ToByteArray(mergedData);
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                AndroidJNI.DeleteLocalRef(agrs[1].l);
                AndroidJNI.DeleteLocalRef(agrs[2].l);
                AndroidJNI.DeleteLocalRef(cls);
            }

            /// <summary>
            /// Only an int is passed, so the class reference is the only local reference to
            /// release.
            /// </summary>
            public static void load(int keyState)
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "appState_load", "(I)V");
                var agrs = new jvalue[1];
                agrs[0].i = keyState;
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                AndroidJNI.DeleteLocalRef(cls);
            }

            /// <summary>
            /// Matches "(I[B)V": the key goes in slot 0, and a Java byte[] built from data goes in
            /// slot 1, which is released after the call.
            /// </summary>
            public static void updateImmediate(int keyState, byte[] data)
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "appState_updateImmediate", "(I[B)V");
                var agrs = new jvalue[2];
                agrs[0].i = keyState;
                agrs[1].l = AndroidJNI.ToByteArray(data);
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                AndroidJNI.DeleteLocalRef(agrs[1].l);
                AndroidJNI.DeleteLocalRef(cls);
            }
        }

        #endregion

        #region Nested type: Quests

        /// <summary>
        /// Quest calls, each mapped to a Java method with the quests_ prefix.
        /// </summary>
        public static class Quests
        {
            /// <summary>
            /// Both ids become separate Java strings, and both are deleted after the call along
            /// with the class reference.
            /// </summary>
            public static void claim(string questId, string milestoneId)
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "quests_claim",
                                                          "(Ljava/lang/String;Ljava/lang/String;)V");
                var agrs = new jvalue[2];
                agrs[0].l = AndroidJNI.NewStringUTF(questId);
                agrs[1].l = AndroidJNI.NewStringUTF(milestoneId);
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                AndroidJNI.DeleteLocalRef(agrs[0].l);
                AndroidJNI.DeleteLocalRef(agrs[1].l);
                AndroidJNI.DeleteLocalRef(cls);
            }

            /// <summary>
            /// ToIntArray turns request into a Java int[] for the "[I" parameter. An int[] such as
            /// Select.SELECT_ALL_QUESTS fits this parameter directly.
            /// </summary>
            public static void show(int[] request)
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "quests_show", "([I)V");
                var agrs = new jvalue[1];
                agrs[0].l = AndroidJNI.ToIntArray(request);
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                AndroidJNI.DeleteLocalRef(agrs[0].l);
                AndroidJNI.DeleteLocalRef(cls);
            }

            /// <summary>
            /// Uses the same int[] conversion and release steps as show, but calls quests_load.
            /// </summary>
            public static void load(int[] request)
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "quests_load", "([I)V");
                var agrs = new jvalue[1];
                agrs[0].l = AndroidJNI.ToIntArray(request);
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                AndroidJNI.DeleteLocalRef(agrs[0].l);
                AndroidJNI.DeleteLocalRef(cls);
            }

            #region Nested type: Milestone

            /// <summary>
            /// Plain data holder for one milestone. Its fields are set and read only by outside
            /// code.
            /// </summary>
            public class Milestone
            {
                #region State enum

                /// <summary>
                /// Implicit values run in declaration order, from STATE_UNKNOWN 0 to STATE_CLAIMED
                /// 4. The trailing comma after the last member is legal C#.
                /// </summary>
                public enum State
                {
                    STATE_UNKNOWN,
                    STATE_NOT_STARTED,
                    STATE_NOT_COMPLETED,
                    STATE_COMPLETED_NOT_CLAIMED,
                    STATE_CLAIMED,
                }

                #endregion

                public string milestoneId;
                public string eventId;
                public State state;
                public long targetProgress;
                public long currentProgress;
                public byte[] reward;
            }

            #endregion

            #region Nested type: Quest

            public class Quest
            {
                #region State enum

                /// <summary>
                /// Explicit numbers keep these values fixed even if members are reordered.
                /// STATE_UPCOMING through STATE_EXPIRED (1–5) share their numbers with Select's
                /// codes, so STATE_OPEN and SELECT_OPEN are both 2.
                /// </summary>
                public enum State
                {
                    STATE_UNKNOWN = 0,
                    STATE_UPCOMING = 1,
                    STATE_OPEN = 2,
                    STATE_ACCEPTED = 3,
                    STATE_COMPLETED = 4,
                    STATE_EXPIRED = 5
                }

                #endregion

                public string id;
                public string name;
                public string description;
                /// <summary>
                /// type is a raw int, not an enum, so no named set of values limits it.
                /// </summary>
                public int type;
                public State state;
                public bool isEndingSoon;
                public Milestone currentMilestone;
                public long startTimeStamp;
                public long endTimeStamp;
                public long acceptedTimeStamp;
            }

            #endregion

            #region Nested type: Select

            /// <summary>
            /// Integer selector codes. Arrays of these match the int[] parameter of Quests.show and
            /// Quests.load.
            /// </summary>
            public class Select
            {
                public const int SELECT_UPCOMING = 1;

                public const int SELECT_OPEN = 2;

                public const int SELECT_ACCEPTED = 3;

                public const int SELECT_COMPLETED = 4;

                public const int SELECT_EXPIRED = 5;

                public const int SELECT_FAILED = 6;

                /// <summary>
                /// Holds all eight codes. It can use SELECT_COMPLETED_UNCLAIMED and
                /// SELECT_ENDING_SOON before their declarations because const values are fixed at
                /// compile time. The field is readonly, but its elements can still be written, and
                /// such a write would change the array for every later reader.
                /// </summary>
                public static readonly int[] SELECT_ALL_QUESTS = new[]
                {
                    SELECT_ACCEPTED,
                    SELECT_COMPLETED,
                    SELECT_COMPLETED_UNCLAIMED,
                    SELECT_ENDING_SOON,
                    SELECT_EXPIRED,
                    SELECT_FAILED,
                    SELECT_OPEN,
                    SELECT_UPCOMING,
                };

                /// <summary>
                /// 101 and 102 fall outside the 1–6 range of the other codes, so they cannot
                /// collide with them.
                /// </summary>
                public const int SELECT_COMPLETED_UNCLAIMED = 101;

                public const int SELECT_ENDING_SOON = 102;
            }

            #endregion
        }

        #endregion

        #region Nested type: Events

        /// <summary>
        /// Event calls, each mapped to a Java method with the events_ prefix.
        /// </summary>
        public static class Events
        {
            /// <summary>
            /// The event id goes in slot 0 as a Java String and the amount in slot 1 as a Java int.
            /// Only the string needs releasing.
            /// </summary>
            public static void increment(string eventId, int incrementAmount)
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "events_increment", "(Ljava/lang/String;I)V");
                var agrs = new jvalue[2];
                agrs[0].l = AndroidJNI.NewStringUTF(eventId);
                agrs[1].i = incrementAmount;
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                AndroidJNI.DeleteLocalRef(agrs[0].l);
                AndroidJNI.DeleteLocalRef(cls);
            }

            /// <summary>
            /// forceReload goes in the .z slot for the Z (boolean) code of "(Z)V".
            /// </summary>
            public static void load(bool forceReload)
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "events_load", "(Z)V");
                var agrs = new jvalue[1];
                agrs[0].z = forceReload;
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                AndroidJNI.DeleteLocalRef(cls);
            }

            /// <summary>
            /// Matches "(Z[Ljava/lang/String;)V": AndroidJNIUtils.NewStringArray builds the Java
            /// String[] from eventIds, and that array's local reference is deleted after the call.
            /// </summary>
            public static void loadByIds(bool forceReload, string[] eventIds)
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "events_loadByIds", "(Z[Ljava/lang/String;)V");
                var agrs = new jvalue[2];
                agrs[0].z = forceReload;
                agrs[1].l = AndroidJNIUtils.NewStringArray(eventIds);
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                AndroidJNI.DeleteLocalRef(agrs[1].l);
                AndroidJNI.DeleteLocalRef(cls);
            }

            #region Nested type: Event

            /// <summary>
            /// Plain data holder for one event and its long value.
            /// </summary>
            public class Event
            {
                public string id;
                public string name;
                public string description;
                public long value;
            }

            #endregion
        }

        #endregion

        #region Nested type: Snapshots

        /// <summary>
        /// Calls to Java methods with the snapshots_ prefix. The argument is a file name on open
        /// and the contents on commitAndClose.
        /// </summary>
        public static class Snapshots
        {
            public static void open(string fileName)
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "snapshots_open", "(Ljava/lang/String;)V");
                var agrs = new jvalue[1];
                agrs[0].l = AndroidJNI.NewStringUTF(fileName);
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                AndroidJNI.DeleteLocalRef(agrs[0].l);
                AndroidJNI.DeleteLocalRef(cls);
            }

            /// <summary>
            /// Matches "(JLjava/lang/String;[B[B)V": a long, a description String, then the bitmap
            /// and data byte arrays, in that order.
            /// </summary>
            public static void commitAndClose(long playedTimeMillis, string description, byte[] bitmap, byte[] data)
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "snapshots_commitAndClose",
                                                          "(JLjava/lang/String;[B[B)V");
                var agrs = new jvalue[4];
                agrs[0].j = playedTimeMillis;
                agrs[1].l = AndroidJNI.NewStringUTF(description);
                // A null bitmap or data array is sent as a zero IntPtr, which Java receives as a
                // null reference, instead of being passed to ToByteArray.
                agrs[2].l = (bitmap != null) ? AndroidJNI.ToByteArray(bitmap) : default(System.IntPtr);
                agrs[3].l = (data != null) ? AndroidJNI.ToByteArray(data) : default(System.IntPtr);
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                // Slots 1 to 3 held references and are released here. Slot 0 is a plain long.
                AndroidJNI.DeleteLocalRef(agrs[1].l);
                AndroidJNI.DeleteLocalRef(agrs[2].l);
                AndroidJNI.DeleteLocalRef(agrs[3].l);
                AndroidJNI.DeleteLocalRef(cls);
            }
        }

        #endregion

        #region Nested type: Requests

        /// <summary>
        /// Request calls plus the enums and data class that describe a request.
        /// </summary>
        public static class Requests
        {
            #region Status enum

            /// <summary>
            /// Implicit values are STATUS_PENDING 0 and STATUS_ACCEPTED 1.
            /// </summary>
            public enum Status
            {
                STATUS_PENDING,

                STATUS_ACCEPTED
            }

            #endregion

            #region Type enum

            /// <summary>
            /// 65535 is 0xFFFF, all 16 low bits set. Read as bit flags, it includes TYPE_GIFT's bit
            /// (1) and TYPE_WISH's bit (2).
            /// </summary>
            public enum Type
            {
                TYPE_GIFT = 1,

                TYPE_WISH = 2,

                TYPE_ALL = 65535
            }

            #endregion

            /// <summary>
            /// Matches "(I[BI[BLjava/lang/String;)V": the type cast to its enum number (TYPE_WISH
            /// sends 2), a payload byte[], an int lifetime, an icon byte[] and a description
            /// String.
            /// </summary>
            public static void showSend(Type type, byte[] payload, int lifetime, byte[] icon, string description)
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "requets_showSend", "(I[BI[BLjava/lang/String;)V");
                var agrs = new jvalue[5];
                agrs[0].i = (int) type;
                // As in commitAndClose, a null payload or icon becomes a null Java reference and
                // is not converted.
                agrs[1].l = (payload != null) ? AndroidJNI.ToByteArray(payload) : default(System.IntPtr);
                agrs[2].i = lifetime;
                agrs[3].l = (icon != null) ? AndroidJNI.ToByteArray(icon) : default(System.IntPtr);
                agrs[4].l = AndroidJNI.NewStringUTF(description);
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                // Slots 0 and 2 are ints, so only slots 1, 3 and 4 are released, followed by the
                // class.
                AndroidJNI.DeleteLocalRef(agrs[1].l);
                AndroidJNI.DeleteLocalRef(agrs[3].l);
                AndroidJNI.DeleteLocalRef(agrs[4].l);
                AndroidJNI.DeleteLocalRef(cls);
            }

            /// <summary>
            /// Takes no arguments, so only the class reference is created and released.
            /// </summary>
            public static void showInbox()
            {
                AndroidJNI.AttachCurrentThread();
                var cls = AndroidJNI.FindClass("up/GameServices");
                var method = AndroidJNI.GetStaticMethodID(cls, "requests_showInbox", "()V");
                var agrs = new jvalue[0];
                AndroidJNI.CallStaticVoidMethod(cls, method, agrs);
                AndroidJNI.DeleteLocalRef(cls);
            }

            #region Nested type: GameRequest

            /// <summary>
            /// Plain data holder for one request: its status, its type, two long timestamps and a
            /// byte payload.
            /// </summary>
            public class GameRequest
            {
                public Status status;
                public Type type;
                public string requestId;
                public long creationTimestamp;
                public long expirationTimestamp;
                public byte[] data;
                public bool mine;
            }

            #endregion
        }

        #endregion
    }
}
