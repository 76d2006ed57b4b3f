/*
 * Wraps a native Objective-C class registered as "WASMember" so managed code can read and write a
 * member record: text fields such as identity, names, email, avatar, password and session key,
 * plus a login flag, an authority dictionary and a mutable array of local auth records. It can
 * also ask the native object for the authority tied to one function id. Each accessor sends an
 * Objective-C message through a selector handle that is resolved once and shared by all instances.
 * IsDirectBinding, set in every constructor, decides whether that message goes to the object
 * itself or to its superclass implementation. Object setters reject null, and object getters
 * return whatever managed wrapper the runtime produces for the returned pointer.
 */
using System;
using System.ComponentModel;
using Syromex.AppFramework;
using Foundation;
using CoreGraphics;
using ObjCRuntime;
namespace Syromex.AppFramework.Internal
{
    /// <summary>
    /// The name must match the native class exactly, because class_ptr below looks the class up by
    /// this same string; the true flag marks the type as a wrapper over an existing native class
    /// rather than a new class to be registered.
    /// </summary>
    [Register("WASMember", true)]
    class WASMember : NSObject
    {
        /// <summary>
        /// Objective-C selector names: each getter uses the bare property name, and each setter
        /// adds "set", capitalises the first letter and ends in a colon.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selAppFunctionAuths = "appFunctionAuths";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selAvatar = "avatar";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selEmail = "email";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selFirstname = "firstname";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selIsLogined = "isLogined";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selLastname = "lastname";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selLocalAuthRecords = "localAuthRecords";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selMemberId = "memberId";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selNickname = "nickname";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selPassword = "password";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selSessionKey = "sessionKey";
        /// <summary>
        /// The trailing colon is part of the selector and marks its single argument;
        /// "setAppFunctionAuths" without it would name a different, argument-less message.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selSetAppFunctionAuths_ = "setAppFunctionAuths:";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selSetAvatar_ = "setAvatar:";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selSetEmail_ = "setEmail:";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selSetFirstname_ = "setFirstname:";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selSetIsLogined_ = "setIsLogined:";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selSetLastname_ = "setLastname:";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selSetLocalAuthRecords_ = "setLocalAuthRecords:";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selSetMemberId_ = "setMemberId:";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selSetNickname_ = "setNickname:";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selSetPassword_ = "setPassword:";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selSetSessionKey_ = "setSessionKey:";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selSetTempMemberId_ = "setTempMemberId:";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selSetUsername_ = "setUsername:";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selTempMemberId = "tempMemberId";
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selUsername = "username";
        /// <summary>
        /// The only selector here that takes an argument and is not a property accessor.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        const string selWasAuthorityWithFunctionId_ = "wasAuthorityWithFunctionId:";

        #region Constructors
        /// <summary>
        /// Exported as "init" so a native-side allocation of this class can be routed to this
        /// constructor; the base call with NSObjectFlag.Empty skips the default native setup so the
        /// handle can be set below.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Export("init")]
        public WASMember(): base(NSObjectFlag.Empty)
        {
            // True only when the runtime type comes from the same assembly as the Messaging
            // helpers; a managed subclass from another assembly gets false and takes the
            // superclass paths.
            IsDirectBinding = GetType().Assembly == Messaging.this_assembly;
            if (IsDirectBinding)
            {
                // Sends init to the object and stores the pointer init returns as this wrapper's
                // handle; the selector name is passed so a failed init can be reported against it.
                InitializeHandle(Messaging.IntPtr_objc_msgSend(this.Handle, ObjCRuntime.Selector.GetHandle("init")), "init");
            } else {
                // For a subclass, init goes to the superclass implementation, so the native
                // WASMember setup runs without re-entering an init the subclass may export itself.
                InitializeHandle(Messaging.IntPtr_objc_msgSendSuper(this.SuperHandle, ObjCRuntime.Selector.GetHandle("init")), "init");
            }
        }

        /// <summary>
        /// Lets a subclass skip the native init here and run its own; no handle is set, so the
        /// subclass must initialise one before any accessor is used.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected WASMember(NSObjectFlag t) : base(t)
        {
            IsDirectBinding = GetType().Assembly == Messaging.this_assembly;
        }

        /// <summary>
        /// Wraps a native object that already exists, such as a pointer returned from a message; no
        /// init is sent, so the object keeps its current state.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected internal WASMember(nint handle) : base(handle)
        {
            IsDirectBinding = GetType().Assembly == Messaging.this_assembly;
        }
        #endregion

        /// <summary>
        /// Asks the native object for the authority entry of one function id; the lookup itself
        /// happens on the native side, so this method adds no caching or matching of its own.
        /// </summary>
        [Export("wasAuthorityWithFunctionId:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public virtual WASAppFunctionAuthority wasAuthorityWithFunctionId(NSString strFunctionID)
        {
            // Checked before strFunctionID.Handle is read, so a null id fails with a named
            // argument rather than a null-reference error.
            if (strFunctionID == null)
                throw new ArgumentNullException("strFunctionID");
            if (IsDirectBinding)
            {
                // The pointer returned by the message becomes a WASAppFunctionAuthority wrapper;
                // when the native side returns nil, the caller gets null rather than an exception.
                return Runtime.GetNSObject<WASAppFunctionAuthority>(Messaging.IntPtr_objc_msgSend_IntPtr(this.Handle, selWasAuthorityWithFunctionId_Handle, strFunctionID.Handle));
            } else {
                // Same message sent to the superclass implementation, for subclasses whose
                // IsDirectBinding is false.
                return Runtime.GetNSObject<WASAppFunctionAuthority>(Messaging.IntPtr_objc_msgSendSuper_IntPtr(this.SuperHandle, selWasAuthorityWithFunctionId_Handle, strFunctionID.Handle));
            }
        }

        /// <summary>
        /// The authorities as a native dictionary; key and value types are not fixed here, so
        /// callers must cast entries themselves.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public virtual NSDictionary appFunctionAuths
        {
            [Export("appFunctionAuths")]
            get
            {
                if (IsDirectBinding)
                {
                    // A nil dictionary from the native side comes back as null, so callers should
                    // check before reading entries.
                    return Runtime.GetNSObject<NSDictionary>(Messaging.IntPtr_objc_msgSend(this.Handle, selAppFunctionAuthsHandle));
                } else {
                    return Runtime.GetNSObject<NSDictionary>(Messaging.IntPtr_objc_msgSendSuper(this.SuperHandle, selAppFunctionAuthsHandle));
                }
            }
            [Export("setAppFunctionAuths:")]
            set
            {
                // Only a non-null dictionary can be assigned from managed code; to empty it, pass
                // an empty NSDictionary instead of null.
                if (value == null)
                    throw new ArgumentNullException("value");
                if (IsDirectBinding)
                {
                    Messaging.void_objc_msgSend_IntPtr(this.Handle, selSetAppFunctionAuths_Handle, value.Handle);
                } else {
                    Messaging.void_objc_msgSendSuper_IntPtr(this.SuperHandle, selSetAppFunctionAuths_Handle, value.Handle);
                }
            }
        }

        /// <summary>
        /// Avatar value kept as an NSString; the getter and setter follow the same direct-or-super
        /// pattern as every other accessor.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public virtual NSString avatar
        {
            [Export("avatar")]
            get
            {
                if (IsDirectBinding)
                {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSend(this.Handle, selAvatarHandle));
                } else {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSendSuper(this.SuperHandle, selAvatarHandle));
                }
            }
            [Export("setAvatar:")]
            set
            {
                // Throws before value.Handle is read, so nil can never be sent through this
                // setter.
                if (value == null)
                    throw new ArgumentNullException("value");
                if (IsDirectBinding)
                {
                    Messaging.void_objc_msgSend_IntPtr(this.Handle, selSetAvatar_Handle, value.Handle);
                } else {
                    Messaging.void_objc_msgSendSuper_IntPtr(this.SuperHandle, selSetAvatar_Handle, value.Handle);
                }
            }
        }

        /// <summary>
        /// The runtime uses this handle to tell which native class the wrapper stands for; it
        /// returns the class_ptr looked up once by the registered name.
        /// </summary>
        public override nint ClassHandle { get { return class_ptr; } }

        /// <summary>
        /// Email address as an NSString; a nil native value comes back as null.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public virtual NSString email
        {
            [Export("email")]
            get
            {
                if (IsDirectBinding)
                {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSend(this.Handle, selEmailHandle));
                } else {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSendSuper(this.SuperHandle, selEmailHandle));
                }
            }
            [Export("setEmail:")]
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                if (IsDirectBinding)
                {
                    Messaging.void_objc_msgSend_IntPtr(this.Handle, selSetEmail_Handle, value.Handle);
                } else {
                    Messaging.void_objc_msgSendSuper_IntPtr(this.SuperHandle, selSetEmail_Handle, value.Handle);
                }
            }
        }

        /// <summary>
        /// First name as an NSString; paired with lastname and nickname, each kept as its own
        /// native property.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public virtual NSString firstname
        {
            [Export("firstname")]
            get
            {
                if (IsDirectBinding)
                {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSend(this.Handle, selFirstnameHandle));
                } else {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSendSuper(this.SuperHandle, selFirstnameHandle));
                }
            }
            [Export("setFirstname:")]
            set
            {
                // As with every object setter here, null is rejected; clearing a field needs an
                // empty NSString.
                if (value == null)
                    throw new ArgumentNullException("value");
                if (IsDirectBinding)
                {
                    Messaging.void_objc_msgSend_IntPtr(this.Handle, selSetFirstname_Handle, value.Handle);
                } else {
                    Messaging.void_objc_msgSendSuper_IntPtr(this.SuperHandle, selSetFirstname_Handle, value.Handle);
                }
            }
        }

        /// <summary>
        /// Login flag exchanged as a native boolean through the bool variants of the messaging
        /// helpers, not as an object pointer.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public virtual bool isLogined
        {
            [Export("isLogined")]
            get
            {
                if (IsDirectBinding)
                {
                    return Messaging.bool_objc_msgSend(this.Handle, selIsLoginedHandle);
                } else {
                    return Messaging.bool_objc_msgSendSuper(this.SuperHandle, selIsLoginedHandle);
                }
            }
            [Export("setIsLogined:")]
            set
            {
                // No null check is needed because bool is a value type; both true and false are
                // passed through unchanged.
                if (IsDirectBinding)
                {
                    Messaging.void_objc_msgSend_bool(this.Handle, selSetIsLogined_Handle, value);
                } else {
                    Messaging.void_objc_msgSendSuper_bool(this.SuperHandle, selSetIsLogined_Handle, value);
                }
            }
        }

        /// <summary>
        /// Last name as an NSString, read and written like firstname.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public virtual NSString lastname
        {
            [Export("lastname")]
            get
            {
                if (IsDirectBinding)
                {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSend(this.Handle, selLastnameHandle));
                } else {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSendSuper(this.SuperHandle, selLastnameHandle));
                }
            }
            [Export("setLastname:")]
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                if (IsDirectBinding)
                {
                    Messaging.void_objc_msgSend_IntPtr(this.Handle, selSetLastname_Handle, value.Handle);
                } else {
                    Messaging.void_objc_msgSendSuper_IntPtr(this.SuperHandle, selSetLastname_Handle, value.Handle);
                }
            }
        }

        /// <summary>
        /// Local auth records as a native mutable array; element types are not fixed here, so
        /// callers must cast what they read.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public virtual NSMutableArray localAuthRecords
        {
            [Export("localAuthRecords")]
            get
            {
                if (IsDirectBinding)
                {
                    // The getter wraps whatever pointer the native getter returns, so whether
                    // edits affect the member depends on the native implementation.
                    return Runtime.GetNSObject<NSMutableArray>(Messaging.IntPtr_objc_msgSend(this.Handle, selLocalAuthRecordsHandle));
                } else {
                    return Runtime.GetNSObject<NSMutableArray>(Messaging.IntPtr_objc_msgSendSuper(this.SuperHandle, selLocalAuthRecordsHandle));
                }
            }
            [Export("setLocalAuthRecords:")]
            set
            {
                // A null array is rejected; to clear the records, assign an empty NSMutableArray.
                if (value == null)
                    throw new ArgumentNullException("value");
                if (IsDirectBinding)
                {
                    Messaging.void_objc_msgSend_IntPtr(this.Handle, selSetLocalAuthRecords_Handle, value.Handle);
                } else {
                    Messaging.void_objc_msgSendSuper_IntPtr(this.SuperHandle, selSetLocalAuthRecords_Handle, value.Handle);
                }
            }
        }

        /// <summary>
        /// Member id as an NSString; kept apart from tempMemberId, and neither property reads or
        /// sets the other.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public virtual NSString memberId
        {
            [Export("memberId")]
            get
            {
                if (IsDirectBinding)
                {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSend(this.Handle, selMemberIdHandle));
                } else {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSendSuper(this.SuperHandle, selMemberIdHandle));
                }
            }
            [Export("setMemberId:")]
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                if (IsDirectBinding)
                {
                    Messaging.void_objc_msgSend_IntPtr(this.Handle, selSetMemberId_Handle, value.Handle);
                } else {
                    Messaging.void_objc_msgSendSuper_IntPtr(this.SuperHandle, selSetMemberId_Handle, value.Handle);
                }
            }
        }

        /// <summary>
        /// Nickname as an NSString; null from the getter means the native value is nil.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public virtual NSString nickname
        {
            [Export("nickname")]
            get
            {
                if (IsDirectBinding)
                {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSend(this.Handle, selNicknameHandle));
                } else {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSendSuper(this.SuperHandle, selNicknameHandle));
                }
            }
            [Export("setNickname:")]
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                if (IsDirectBinding)
                {
                    Messaging.void_objc_msgSend_IntPtr(this.Handle, selSetNickname_Handle, value.Handle);
                } else {
                    Messaging.void_objc_msgSendSuper_IntPtr(this.SuperHandle, selSetNickname_Handle, value.Handle);
                }
            }
        }

        /// <summary>
        /// Password kept as an NSString on the native object and passed through unchanged in both
        /// directions.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public virtual NSString password
        {
            [Export("password")]
            get
            {
                if (IsDirectBinding)
                {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSend(this.Handle, selPasswordHandle));
                } else {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSendSuper(this.SuperHandle, selPasswordHandle));
                }
            }
            [Export("setPassword:")]
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                if (IsDirectBinding)
                {
                    Messaging.void_objc_msgSend_IntPtr(this.Handle, selSetPassword_Handle, value.Handle);
                } else {
                    Messaging.void_objc_msgSendSuper_IntPtr(this.SuperHandle, selSetPassword_Handle, value.Handle);
                }
            }
        }

        /// <summary>
        /// Session key as an NSString; assigning null throws instead of clearing the key.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public virtual NSString sessionKey
        {
            [Export("sessionKey")]
            get
            {
                if (IsDirectBinding)
                {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSend(this.Handle, selSessionKeyHandle));
                } else {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSendSuper(this.SuperHandle, selSessionKeyHandle));
                }
            }
            [Export("setSessionKey:")]
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                if (IsDirectBinding)
                {
                    Messaging.void_objc_msgSend_IntPtr(this.Handle, selSetSessionKey_Handle, value.Handle);
                } else {
                    Messaging.void_objc_msgSendSuper_IntPtr(this.SuperHandle, selSetSessionKey_Handle, value.Handle);
                }
            }
        }

        /// <summary>
        /// Temporary member id as an NSString, stored independently of memberId.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public virtual NSString tempMemberId
        {
            [Export("tempMemberId")]
            get
            {
                if (IsDirectBinding)
                {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSend(this.Handle, selTempMemberIdHandle));
                } else {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSendSuper(this.SuperHandle, selTempMemberIdHandle));
                }
            }
            [Export("setTempMemberId:")]
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                if (IsDirectBinding)
                {
                    Messaging.void_objc_msgSend_IntPtr(this.Handle, selSetTempMemberId_Handle, value.Handle);
                } else {
                    Messaging.void_objc_msgSendSuper_IntPtr(this.SuperHandle, selSetTempMemberId_Handle, value.Handle);
                }
            }
        }

        /// <summary>
        /// Username as an NSString; like every object property, its setter rejects null before any
        /// message is sent.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public virtual NSString username
        {
            [Export("username")]
            get
            {
                if (IsDirectBinding)
                {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSend(this.Handle, selUsernameHandle));
                } else {
                    return Runtime.GetNSObject<NSString>(Messaging.IntPtr_objc_msgSendSuper(this.SuperHandle, selUsernameHandle));
                }
            }
            [Export("setUsername:")]
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                if (IsDirectBinding)
                {
                    Messaging.void_objc_msgSend_IntPtr(this.Handle, selSetUsername_Handle, value.Handle);
                } else {
                    Messaging.void_objc_msgSendSuper_IntPtr(this.SuperHandle, selSetUsername_Handle, value.Handle);
                }
            }
        }
        /// <summary>
        /// Resolved once when the type is initialised and returned by ClassHandle for every
        /// instance.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        static readonly nint class_ptr = Class.GetHandle("WASMember");

        #region Selectors
        /// <summary>
        /// Each handle is looked up once by name and reused by every call, which avoids a name
        /// lookup per message; each name must match its Export attribute exactly, or the message
        /// goes to a different selector.
        /// </summary>
        static readonly nint selAppFunctionAuthsHandle = Selector.GetHandle("appFunctionAuths");
        static readonly nint selAvatarHandle = Selector.GetHandle("avatar");
        static readonly nint selEmailHandle = Selector.GetHandle("email");
        static readonly nint selFirstnameHandle = Selector.GetHandle("firstname");
        static readonly nint selIsLoginedHandle = Selector.GetHandle("isLogined");
        static readonly nint selLastnameHandle = Selector.GetHandle("lastname");
        static readonly nint selLocalAuthRecordsHandle = Selector.GetHandle("localAuthRecords");
        static readonly nint selMemberIdHandle = Selector.GetHandle("memberId");
        static readonly nint selNicknameHandle = Selector.GetHandle("nickname");
        static readonly nint selPasswordHandle = Selector.GetHandle("password");
        static readonly nint selSessionKeyHandle = Selector.GetHandle("sessionKey");
        /// <summary>
        /// Setter handles keep their trailing colons, matching the one-argument setter selectors in
        /// the Export attributes above.
        /// </summary>
        static readonly nint selSetAppFunctionAuths_Handle = Selector.GetHandle("setAppFunctionAuths:");
        static readonly nint selSetAvatar_Handle = Selector.GetHandle("setAvatar:");
        static readonly nint selSetEmail_Handle = Selector.GetHandle("setEmail:");
        static readonly nint selSetFirstname_Handle = Selector.GetHandle("setFirstname:");
        static readonly nint selSetIsLogined_Handle = Selector.GetHandle("setIsLogined:");
        static readonly nint selSetLastname_Handle = Selector.GetHandle("setLastname:");
        static readonly nint selSetLocalAuthRecords_Handle = Selector.GetHandle("setLocalAuthRecords:");
        static readonly nint selSetMemberId_Handle = Selector.GetHandle("setMemberId:");
        static readonly nint selSetNickname_Handle = Selector.GetHandle("setNickname:");
        static readonly nint selSetPassword_Handle = Selector.GetHandle("setPassword:");
        static readonly nint selSetSessionKey_Handle = Selector.GetHandle("setSessionKey:");
        static readonly nint selSetTempMemberId_Handle = Selector.GetHandle("setTempMemberId:");
        static readonly nint selSetUsername_Handle = Selector.GetHandle("setUsername:");
        static readonly nint selTempMemberIdHandle = Selector.GetHandle("tempMemberId");
        static readonly nint selUsernameHandle = Selector.GetHandle("username");
        /// <summary>
        /// Used only by wasAuthorityWithFunctionId, the single method here that takes an argument
        /// and returns an object.
        /// </summary>
        static readonly nint selWasAuthorityWithFunctionId_Handle = Selector.GetHandle("wasAuthorityWithFunctionId:");
        #endregion
    }
}
