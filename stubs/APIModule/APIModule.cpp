// Stand-in for the native APIModule library and the platform's sign-in, game-check and terms
// service behind it. It is NOT the real module: neither is part of this project, so this small
// C++17 file lets the managed binding run for real (P/Invoke, struct layouts, callbacks through
// function pointers) against a service whose only fixed data is the table below. Like the managed
// callback registry, it is not synchronized: one thread calls it at a time.
#include <algorithm>
#include <chrono>
#include <cstdint>
#include <cstring>
#include <deque>
#include <functional>
#include <map>
#include <memory>
#include <random>
#include <set>
#include <string>
#include <utility>
#include <vector>

#define EXPORT extern "C"

namespace
{
using u16 = std::u16string;

// ---- The service's only fixed data ----
struct TermsDocument { const char16_t* title; const char16_t* text; int64_t enforcedDt; };
const TermsDocument kTermsDocuments[] = {
    { u"Terms of Service", u"By playing you agree to follow the rules of the service.", 1767225600 },
    { u"Privacy Policy", u"The service keeps your member number and Steam id to run the game.", 1767225600 },
};
const struct { const char16_t* gameId; int64_t startDt, endDt; const char16_t *type, *title, *message; } kMaintenance = {
    u"MAINTENANCE_GAME", 1796083200, 1796097600, u"REGULAR", u"Regular maintenance", u"The game servers are being updated." };
const struct { const char16_t* steamUserId; int64_t startDt, endDt; const char16_t *type, *reasonCd, *comment, *banLabel; } kRestricted = {
    u"76561198000000666", 1788220800, 1803859200, u"GAME_BAN", u"R001", u"Use of unauthorized programs", u"Temporary ban" };
const struct { const char16_t *nation, *regulation, *timezone; int32_t utcOffset; } kRegion = {
    u"KR", u"KR", u"Asia/Seoul", 540 };
const char16_t kSdkName[] = u"APIModule";
const char16_t kVersion[] = u"1.0.0-stand-in";

// ---- Result codes ----
enum ResultCode : uint32_t { Success = 0, Fail = 1, InvalidParam = 2, NotInitialized = 10, AlreadyInitialized = 11, ResponseInvalidCode = 23 };

struct Status
{
    uint32_t code = Success;
    int32_t external = 0;
    u16 message;
};

Status fail(uint32_t code, const char16_t* message) { return Status{ code, 0, message }; }
Status refuse(int32_t external, const char16_t* message) { return Status{ ResponseInvalidCode, external, message }; }

// ---- The module's state ----
struct Session
{
    bool active = false;
    u16 steamUserId, accessToken, refreshToken;
    int64_t memberNo = 0, expireIn = 0, expireTime = 0;
};

struct State
{
    bool initialized = false;
    u16 environment, platformName, steamAppId, steamUserId;
    u16 language = u"en";
    void* webUIWindow = nullptr;
    Session session;
    std::set<std::pair<u16, u16>> agreedTerms; // (game id, Steam user id)
    std::deque<std::function<void()>> completions;
} g;

std::map<u16, int64_t> g_memberNumbers; // the service's members, given out on first sight
std::mt19937_64 g_random{ std::random_device{}() };

u16 str(const char16_t* s) { return s ? u16(s) : u16(); }
u16 num(long long v) { std::string s = std::to_string(v); return u16(s.begin(), s.end()); }
int64_t now() { return std::chrono::duration_cast<std::chrono::seconds>(std::chrono::system_clock::now().time_since_epoch()).count(); }

u16 hex(uint64_t v, int digits)
{
    u16 s;
    for (int i = digits - 1; i >= 0; --i)
        s += u"0123456789abcdef"[(v >> (i * 4)) & 0xF];
    return s;
}

u16 mint(const char16_t* prefix) { return prefix + hex(g_random(), 16) + hex(g_random(), 16); }

u16 mintGuid()
{
    u16 h = hex(g_random(), 16) + hex(g_random(), 16);
    return h.substr(0, 8) + u"-" + h.substr(8, 4) + u"-" + h.substr(12, 4) + u"-" + h.substr(16, 4) + u"-" + h.substr(20, 12);
}

int64_t memberNumberOf(const u16& steamUserId)
{
    auto found = g_memberNumbers.find(steamUserId);
    if (found != g_memberNumbers.end())
        return found->second;
    int64_t memberNo = 1000001 + static_cast<int64_t>(g_memberNumbers.size());
    g_memberNumbers[steamUserId] = memberNo;
    return memberNo;
}

void startSession(const u16& steamUserId, u16 accessToken, u16 refreshToken, int64_t expireIn)
{
    g.session = Session{ true, steamUserId, std::move(accessToken), std::move(refreshToken), memberNumberOf(steamUserId), expireIn, now() + expireIn };
}

void newSession(const u16& steamUserId) { startSession(steamUserId, mint(u"at-"), mint(u"rt-"), 3600); }

// ---- The service's rules ----
Status initialize(const u16& environment, const u16& platformName, const u16& steamAppId, const u16& steamUserId)
{
    if (environment.empty() || platformName.empty() || steamAppId.empty() || steamUserId.empty())
        return fail(InvalidParam, u"environment, platform name, Steam app id and Steam user id are required");
    if (g.initialized)
        return fail(AlreadyInitialized, u"already initialized");
    g.initialized = true;
    g.environment = environment;
    g.platformName = platformName;
    g.steamAppId = steamAppId;
    g.steamUserId = steamUserId;
    return Status{};
}

Status requireInitialized() { return g.initialized ? Status{} : fail(NotInitialized, u"not initialized"); }

Status uninitialize()
{
    Status status = requireInitialized();
    if (status.code == Success)
    {
        u16 language = g.language;
        g = State{};
        g.language = language;
    }
    return status;
}

Status setLanguage(const u16& language)
{
    if (language.empty())
        return fail(InvalidParam, u"language is required");
    g.language = language;
    return Status{};
}

// The checks a game check makes of the user and the game, after its own input checks.
Status checkUserAndGame(const u16& gameId, const u16& steamUserId)
{
    if (steamUserId == kRestricted.steamUserId)
        return refuse(403201, u"the user is restricted from this game");
    if (gameId == kMaintenance.gameId)
        return refuse(503100, u"the game is under maintenance");
    return Status{};
}

// Writes at most size units, terminator included.
void copyOut(char16_t* buffer, uint32_t size, const u16& text)
{
    if (buffer == nullptr || size == 0)
        return;
    size_t count = std::min<size_t>(text.size(), size - 1);
    std::memcpy(buffer, text.data(), count * sizeof(char16_t));
    buffer[count] = u'\0';
}

// ---- V1: the structs of APIModuleInteropV1 ----
typedef void (*Deleter)(void*);

#pragma pack(push, 4)
struct ModuleAPIResultNative { char16_t sdk_name[32]; uint32_t method_code; uint32_t result_code; uint64_t reserved[5]; };
struct ModuleAPICallbackResultNative { ModuleAPIResultNative result; const char16_t* error_message; int32_t external_error; void* user_data; uint64_t reserved[5]; };
struct APIInitializeParamsNative { const char16_t *environment, *platform_name, *steam_app_id, *steam_id; uint64_t reserved[5]; };
struct CaldafenSigninFromSteamParamsNative { const char16_t *game_id, *game_no, *steam_session_token, *steam_app_id, *steam_id; uint64_t reserved[5]; };
struct SetWebTokenFromVulcanusParamsNative { const char16_t *web_token, *refresh_token; int32_t expire_in; uint64_t reserved[5]; };
struct CaldafenGDSInfoNative
{
    Deleter caldafenDeleter; bool is_default; const char16_t *nation, *regulation, *timezone; int32_t utc_offset; const char16_t* lang;
    uint64_t reserved[5];
};
struct CaldafenMemberInfoNative
{
    Deleter caldafenDeleter; int64_t account_type, member_no;
    const char16_t *nickname, *profile_img_url, *country_cd, *language_cd, *timezone; int64_t utc_offset, reg_dt;
    const char16_t *person_verify_yn, *email_verify_yn, *login_country_cd, *provider_cd, *email, *provider_user_id, *parent_verify_yn;
    int64_t birth_dt, age; const char16_t* pwd_campaign_yn; uint64_t reserved[5];
};
struct CaldafenUserInfoNative { Deleter caldafenDeleter; const char16_t *service_id, *user_id; uint64_t reserved[5]; };
struct CaldafenSigninInfoNative
{
    Deleter caldafenDeleter; const char16_t *access_token, *refresh_token; int64_t expires_in, expire_in, expire_time;
    const char16_t* transaction_id; CaldafenMemberInfoNative member; CaldafenUserInfoNative user;
    const char16_t* withdraw_request_yn; int64_t withdraw_request_dt, withdraw_predict_dt; const char16_t *withdraw_state, *authorization_code;
    bool wic_signup_yn; int32_t wic_signup_code; uint64_t reserved[5];
};
struct DeviceInfoParamsNative { const char16_t* device_key; uint64_t reserved[5]; };
struct GameCheckerParamsNative { DeviceInfoParamsNative device_info; const char16_t *game_id, *build_id; int64_t member_no; uint64_t reserved[5]; };
struct GameCheckerMemberNative { Deleter caldafenDeleter; int64_t member_no; const char16_t* account_type; uint64_t reserved[5]; };
struct GameCheckerUserProviderNative
{
    Deleter caldafenDeleter; const char16_t *provider_cd, *provider_user_id, *provider_type; int32_t account_type; uint64_t reserved[5];
};
struct GameCheckerUserNative
{
    Deleter caldafenDeleter; const char16_t *service_id, *user_id; GameCheckerUserProviderNative* providers; uint32_t providers_count;
    uint64_t reserved[5];
};
struct GameCheckerInternalIndieCheckerNative
{
    Deleter caldafenDeleter; int32_t code; const char16_t *message, *status, *sale_status, *pre_installation, *release_create_at;
    uint64_t reserved[5];
};
struct GameCheckerInternalItemNative
{
    Deleter caldafenDeleter; const char16_t *ban_type_label, *block_status_comment, *block_reason_comment, *block_reason_cd, *block_term;
    uint64_t reserved[5];
};
struct GameCheckerInternalMaintenanceNative
{
    Deleter caldafenDeleter; const char16_t *title, *message, *type, *start_dt, *end_dt; uint64_t reserved[5];
};
struct GameCheckerResultNative
{
    Deleter caldafenDeleter; const char16_t* link; int64_t withdraw_dt; GameCheckerInternalIndieCheckerNative indie_checker;
    GameCheckerInternalItemNative item; GameCheckerInternalMaintenanceNative maintenance;
    const char16_t *access_token, *refresh_token; int64_t expires_in; int32_t expire_in; int64_t expire_time;
    GameCheckerMemberNative member; GameCheckerUserNative user; const char16_t *transaction_id, *client_id; bool wic_agree_terms_yn;
    uint64_t reserved[5];
};
#pragma pack(pop)

typedef void (*OnAPIInitializeNative)(ModuleAPICallbackResultNative*);
typedef void (*OnCaldafenSigninNative)(ModuleAPICallbackResultNative*, CaldafenSigninInfoNative*);
typedef void (*OnGameCheckerNative)(ModuleAPICallbackResultNative*, GameCheckerResultNative*);

// API.APIModuleMethod
enum MethodV1 : uint32_t
{
    V1Initialize = 1, V1UnInitialize = 2, V1GetVersion = 3, V1SetLanguage = 5, V1SigninFromSteam = 7, V1SetWebTokenFromVulcanus = 8,
    V1SetWebUITargetWindow = 9, V1GetSigninInfo = 25, V1GetGdsInfo = 27, V1GetAuthToken = 28, V1GameCheckerAsync = 30
};

// What a handed-over V1 block points to, kept by the block's address until its deleter runs.
struct Owned
{
    std::deque<u16> strings;
    std::vector<GameCheckerUserProviderNative> providers;
};
std::map<const void*, Owned> g_owned;

void releaseOwned(void* block) { g_owned.erase(block); }

const char16_t* keep(const void* block, const u16& s)
{
    if (s.empty())
        return nullptr;
    auto& strings = g_owned[block].strings;
    strings.push_back(s);
    return strings.back().c_str();
}

// A block that the stand-in hands to a callback and frees once the completion is gone.
template <class T> std::shared_ptr<T> newBlock()
{
    return std::shared_ptr<T>(new T(), [](T* block) { releaseOwned(block); delete block; });
}

ModuleAPIResultNative resultV1(uint32_t method, uint32_t code)
{
    ModuleAPIResultNative result{};
    std::memcpy(result.sdk_name, kSdkName, sizeof(kSdkName));
    result.method_code = method;
    result.result_code = code;
    return result;
}

std::shared_ptr<ModuleAPICallbackResultNative> callbackResultV1(uint32_t method, const Status& status, void* userData)
{
    auto block = newBlock<ModuleAPICallbackResultNative>();
    block->result = resultV1(method, status.code);
    block->error_message = keep(block.get(), status.message);
    block->external_error = status.external;
    block->user_data = userData;
    return block;
}

void fillSigninInfo(CaldafenSigninInfoNative* info)
{
    const Session& s = g.session;
    info->caldafenDeleter = releaseOwned;
    info->access_token = keep(info, s.accessToken);
    info->refresh_token = keep(info, s.refreshToken);
    info->expires_in = s.expireIn;
    info->expire_in = s.expireIn;
    info->expire_time = s.expireTime;
    info->transaction_id = keep(info, mint(u"tx-"));
    info->member.account_type = 1;
    info->member.member_no = s.memberNo;
    info->member.nickname = keep(info, u"player" + num(s.memberNo));
    info->member.country_cd = keep(info, kRegion.nation);
    info->member.language_cd = keep(info, g.language);
    info->member.timezone = keep(info, kRegion.timezone);
    info->member.utc_offset = kRegion.utcOffset;
    info->member.provider_cd = keep(info, u"STEAM");
    info->member.provider_user_id = keep(info, s.steamUserId);
    info->user.service_id = keep(info, g.steamAppId);
    info->user.user_id = keep(info, num(s.memberNo));
}

void fillGdsInfo(CaldafenGDSInfoNative* info)
{
    info->caldafenDeleter = releaseOwned;
    info->is_default = true;
    info->nation = keep(info, kRegion.nation);
    info->regulation = keep(info, kRegion.regulation);
    info->timezone = keep(info, kRegion.timezone);
    info->utc_offset = kRegion.utcOffset;
    info->lang = keep(info, g.language);
}

void fillGameCheckerResult(GameCheckerResultNative* result, const u16& gameId)
{
    const Session& s = g.session;
    result->caldafenDeleter = releaseOwned;
    result->access_token = keep(result, s.accessToken);
    result->refresh_token = keep(result, s.refreshToken);
    result->expires_in = s.expireIn;
    result->expire_in = static_cast<int32_t>(s.expireIn);
    result->expire_time = s.expireTime;
    result->member.member_no = s.memberNo;
    result->member.account_type = keep(result, u"1");
    result->user.service_id = keep(result, g.steamAppId);
    result->user.user_id = keep(result, num(s.memberNo));
    auto& providers = g_owned[result].providers;
    GameCheckerUserProviderNative steam{};
    steam.provider_cd = keep(result, u"STEAM");
    steam.provider_user_id = keep(result, s.steamUserId);
    steam.provider_type = keep(result, u"STEAM");
    steam.account_type = 1;
    providers.push_back(steam);
    result->user.providers = providers.data();
    result->user.providers_count = static_cast<uint32_t>(providers.size());
    result->transaction_id = keep(result, mint(u"tx-"));
    result->wic_agree_terms_yn = g.agreedTerms.count({ gameId, s.steamUserId }) > 0;
}


// ---- V2: the objects behind APIModuleInteropV2's handles ----
// ECaldafenAPIModuleTypeKind
enum Kind : int
{
    KAPIResult = 1, KAPICallbackResult = 2, KCaldafenGDSInfo = 3, KGameCheckerOutcome = 10, KGameCheckerMember = 11, KGameCheckerUser = 12,
    KGameCheckerGdsInfo = 13, KGameCheckerRestrictInfo = 14, KGameCheckerMaintenanceInfo = 15, KFetchTermsOutcome = 20, KFetchTermsContent = 21,
    KAgreeTermsOutcome = 30, KInitializeParam = 500, KGameCheckerParam = 501, KFetchTermsParam = 502, KAgreeTermsParam = 503
};

// ECaldafenAPIModuleMethodCode
enum MethodV2 : uint32_t
{
    V2Initialize = 1, V2UnInitialize = 2, V2GetVersion = 3, V2SetLanguage = 5, V2GetGdsInfo = 6,
    V2GameCheckerForSteam = 80, V2FetchGameTermsForSteam = 81, V2AgreeToGameTermsForSteam = 82
};

const char16_t* const kAgTypeNames[] = { u"DEFAULT", u"STEAM", u"MIG" }; // ECaldafenFetchGameTermsForSteamAgType

// shouldDestroy is true only for what the C# side destroys: created params, results of sync calls, GetGdsInfo's info.
struct Object
{
    explicit Object(int kind) : kind(kind) {}
    virtual ~Object() = default;
    int kind;
    bool shouldDestroy = false;
};

struct APIResult : Object { APIResult() : Object(KAPIResult) {} uint32_t methodCode = 0, resultCode = 0; };
struct CallbackResult : Object { CallbackResult() : Object(KAPICallbackResult) {} APIResult result; u16 errorMsg; int32_t externalError = 0; void* userData = nullptr; };
struct GdsInfo : Object { explicit GdsInfo(int kind) : Object(kind) {} bool isDefault = true; u16 nation, regulation, timezone, lang; int32_t utcOffset = 0; };
struct Member : Object
{
    Member() : Object(KGameCheckerMember) {}
    int32_t accountType = 1; int64_t memberNo = 0, regDt = 0, birthDt = 0;
    u16 nickname, countryCd, personVerifyYn, emailVerifyYn, parentVerifyYn, providerCd;
};
struct User : Object { User() : Object(KGameCheckerUser) {} u16 serviceId, userId; };
struct RestrictInfo : Object { RestrictInfo() : Object(KGameCheckerRestrictInfo) {} int64_t startDt = 0, endDt = 0; u16 type, blockReasonComment, blockReasonCd, banTypeLabel; };
struct MaintenanceInfo : Object { MaintenanceInfo() : Object(KGameCheckerMaintenanceInfo) {} int64_t startDt = 0, endDt = 0; u16 type, useYn, title, msg, gameId; };
struct GameCheckerOutcome : Object
{
    GameCheckerOutcome() : Object(KGameCheckerOutcome) {}
    u16 accessToken, refreshToken; int64_t expiresIn = 0; int32_t expireIn = 0;
    std::unique_ptr<Member> member; std::unique_ptr<User> user; std::unique_ptr<GdsInfo> gdsInfo;
    std::unique_ptr<RestrictInfo> restrictInfo; std::unique_ptr<MaintenanceInfo> maintenanceInfo;
};
struct TermsContent : Object { TermsContent() : Object(KFetchTermsContent) {} u16 title, text, agreeType; int64_t enforcedDt = 0; };
struct TermsOutcome : Object { TermsOutcome() : Object(KFetchTermsOutcome) {} std::vector<TermsContent> contents; };
struct AgreeOutcome : Object { AgreeOutcome() : Object(KAgreeTermsOutcome) {} u16 guid; };
struct InitializeParam : Object { InitializeParam() : Object(KInitializeParam) {} u16 environment, platformName, steamAppId, steamUserId; };
struct SteamGameParam : Object { explicit SteamGameParam(int kind) : Object(kind) {} u16 gameId, steamSessionToken; }; // GameChecker and AgreeToGameTerms
struct FetchTermsParam : Object { FetchTermsParam() : Object(KFetchTermsParam) {} u16 gameId; int32_t agType = 0; };

typedef void (*OnInitializeV2)(Object* callbackResult);
typedef void (*OnOutcomeV2)(Object* callbackResult, Object* outcome);

template <class T> T* handOver(T* object)
{
    object->shouldDestroy = true;
    return object;
}

template <class T> T* as(Object* self) { return static_cast<T*>(self); }

const char16_t* text(const u16& s) { return s.empty() ? nullptr : s.c_str(); }

Object* resultV2(uint32_t method, uint32_t code)
{
    APIResult* result = handOver(new APIResult());
    result->methodCode = method;
    result->resultCode = code;
    return result;
}

std::shared_ptr<CallbackResult> callbackResultV2(uint32_t method, const Status& status, void* userData)
{
    auto callbackResult = std::make_shared<CallbackResult>();
    callbackResult->result.methodCode = method;
    callbackResult->result.resultCode = status.code;
    callbackResult->errorMsg = status.message;
    callbackResult->externalError = status.external;
    callbackResult->userData = userData;
    return callbackResult;
}

// The outcome and the callback result stay the stand-in's, freed once the completion is gone.
void queueV2(OnOutcomeV2 onFinished, void* userData, uint32_t method, const Status& status, std::shared_ptr<Object> outcome)
{
    if (!onFinished)
        return;
    auto callbackResult = callbackResultV2(method, status, userData);
    g.completions.push_back([=] { onFinished(callbackResult.get(), outcome.get()); });
}

std::unique_ptr<GdsInfo> regionInfo(int kind)
{
    auto info = std::make_unique<GdsInfo>(kind);
    info->nation = kRegion.nation;
    info->regulation = kRegion.regulation;
    info->timezone = kRegion.timezone;
    info->utcOffset = kRegion.utcOffset;
    info->lang = g.language;
    return info;
}
} // namespace

// ---- V1 entry points ----
EXPORT void APIModule_Initialize(APIInitializeParamsNative* params, OnAPIInitializeNative onFinished, void* userData)
{
    Status status = initialize(str(params->environment), str(params->platform_name), str(params->steam_app_id), str(params->steam_id));
    if (onFinished)
    {
        auto result = callbackResultV1(V1Initialize, status, userData);
        g.completions.push_back([=] { onFinished(result.get()); });
    }
}

EXPORT ModuleAPIResultNative APIModule_UnInitialize() { return resultV1(V1UnInitialize, uninitialize().code); }

EXPORT ModuleAPIResultNative APIModule_SetWebUITargetWindow(void* mainWindowHandle)
{
    Status status = requireInitialized();
    if (status.code == Success && mainWindowHandle == nullptr)
        status = fail(InvalidParam, u"a window handle is required");
    if (status.code == Success)
        g.webUIWindow = mainWindowHandle;
    return resultV1(V1SetWebUITargetWindow, status.code);
}

EXPORT void APIModule_RunCallback()
{
    // One at a time, so that an UnInitialize inside a callback drops the rest.
    while (!g.completions.empty())
    {
        std::function<void()> completion = std::move(g.completions.front());
        g.completions.pop_front();
        completion();
    }
}

EXPORT void APIModule_FreeStruct(void* block)
{
    Deleter deleter = block ? *static_cast<Deleter*>(block) : nullptr;
    if (deleter)
        deleter(block);
}

EXPORT void APIModule_CaldafenSigninFromSteam(CaldafenSigninFromSteamParamsNative* params, OnCaldafenSigninNative onFinished, void* userData)
{
    Status status = requireInitialized();
    if (status.code == Success && str(params->steam_session_token).empty())
        status = fail(InvalidParam, u"a Steam session token is required");
    if (status.code == Success && str(params->steam_id) != g.steamUserId)
        status = refuse(41006, u"the Steam user is not the one the SDK was started for");
    if (status.code == Success)
        newSession(g.steamUserId);

    auto info = newBlock<CaldafenSigninInfoNative>();
    if (status.code == Success)
        fillSigninInfo(info.get());
    if (onFinished)
    {
        auto result = callbackResultV1(V1SigninFromSteam, status, userData);
        g.completions.push_back([=] { onFinished(result.get(), info.get()); });
    }
}

EXPORT ModuleAPIResultNative APIModule_SetWebTokenFromVulcanus(SetWebTokenFromVulcanusParamsNative* params)
{
    Status status = requireInitialized();
    if (status.code == Success && str(params->web_token).empty())
        status = fail(InvalidParam, u"a web token is required");
    if (status.code == Success)
        startSession(g.session.active ? g.session.steamUserId : g.steamUserId, str(params->web_token), str(params->refresh_token), params->expire_in);
    return resultV1(V1SetWebTokenFromVulcanus, status.code);
}

EXPORT void APIModule_GameCheckerAsync(GameCheckerParamsNative* params, OnGameCheckerNative onFinished, void* userData)
{
    u16 gameId = str(params->game_id);
    Status status = requireInitialized();
    if (status.code == Success && !g.session.active)
        status = refuse(401401, u"sign in first");
    if (status.code == Success && gameId.empty())
        status = refuse(400000, u"a game id is required");
    if (status.code == Success)
        status = checkUserAndGame(gameId, g.session.steamUserId);

    auto checked = newBlock<GameCheckerResultNative>();
    GameCheckerResultNative* r = checked.get();
    if (status.external == 403201)
    {
        r->item.ban_type_label = keep(r, kRestricted.banLabel);
        r->item.block_status_comment = keep(r, kRestricted.type);
        r->item.block_reason_comment = keep(r, kRestricted.comment);
        r->item.block_reason_cd = keep(r, kRestricted.reasonCd);
        r->item.block_term = keep(r, num(kRestricted.startDt) + u"~" + num(kRestricted.endDt));
    }
    else if (status.external == 503100)
    {
        r->maintenance.title = keep(r, kMaintenance.title);
        r->maintenance.message = keep(r, kMaintenance.message);
        r->maintenance.type = keep(r, kMaintenance.type);
        r->maintenance.start_dt = keep(r, num(kMaintenance.startDt));
        r->maintenance.end_dt = keep(r, num(kMaintenance.endDt));
    }
    else if (status.code == Success)
    {
        fillGameCheckerResult(r, gameId);
    }
    if (onFinished)
    {
        auto result = callbackResultV1(V1GameCheckerAsync, status, userData);
        g.completions.push_back([=] { onFinished(result.get(), checked.get()); });
    }
}

EXPORT ModuleAPIResultNative APIModule_SetLanguage(const char16_t* lang) { return resultV1(V1SetLanguage, setLanguage(str(lang)).code); }

EXPORT ModuleAPIResultNative APIModule_GetAuthToken(char16_t* token, uint32_t size)
{
    Status status = requireInitialized();
    if (status.code == Success && !g.session.active)
        status = fail(Fail, u"no session");
    copyOut(token, size, status.code == Success ? g.session.accessToken : u16());
    return resultV1(V1GetAuthToken, status.code);
}

EXPORT ModuleAPIResultNative APIModule_GetSigninInfo(CaldafenSigninInfoNative* signinInfo)
{
    Status status = requireInitialized();
    if (status.code == Success && !g.session.active)
        status = fail(Fail, u"no session");
    releaseOwned(signinInfo);
    *signinInfo = CaldafenSigninInfoNative{};
    if (status.code == Success)
        fillSigninInfo(signinInfo);
    return resultV1(V1GetSigninInfo, status.code);
}

EXPORT ModuleAPIResultNative APIModule_GetGdsInfo(CaldafenGDSInfoNative* gdsInfo)
{
    Status status = requireInitialized();
    releaseOwned(gdsInfo);
    *gdsInfo = CaldafenGDSInfoNative{};
    if (status.code == Success)
        fillGdsInfo(gdsInfo);
    return resultV1(V1GetGdsInfo, status.code);
}

EXPORT ModuleAPIResultNative APIModule_GetVersion(char16_t* version, uint32_t size)
{
    copyOut(version, size, kVersion);
    return resultV1(V1GetVersion, Success);
}

// ---- V2 entry points ----
EXPORT Object* Caldafen_APIModule_CreateParam(int kind)
{
    switch (kind)
    {
    case KInitializeParam: return handOver(new InitializeParam());
    case KGameCheckerParam:
    case KAgreeTermsParam: return handOver(new SteamGameParam(kind));
    case KFetchTermsParam: return handOver(new FetchTermsParam());
    default: return nullptr;
    }
}

EXPORT void Caldafen_APIModule_Initialize(Object* initParam, OnInitializeV2 onFinished, void* userData)
{
    auto* p = as<InitializeParam>(initParam);
    Status status = initialize(p->environment, p->platformName, p->steamAppId, p->steamUserId);
    if (onFinished)
    {
        auto callbackResult = callbackResultV2(V2Initialize, status, userData);
        g.completions.push_back([=] { onFinished(callbackResult.get()); });
    }
}

EXPORT Object* Caldafen_APIModule_UnInitialize() { return resultV2(V2UnInitialize, uninitialize().code); }

EXPORT void Caldafen_APIModule_RunCallback() { APIModule_RunCallback(); }

EXPORT void Caldafen_APIModule_GameCheckerForSteam(Object* param, OnOutcomeV2 onFinished, void* userData)
{
    auto* p = as<SteamGameParam>(param);
    Status status = requireInitialized();
    if (status.code == Success && (p->gameId.empty() || p->steamSessionToken.empty()))
        status = fail(InvalidParam, u"a game id and a Steam session token are required");
    if (status.code == Success)
        status = checkUserAndGame(p->gameId, g.steamUserId);
    if (status.code == Success && g.agreedTerms.count({ p->gameId, g.steamUserId }) == 0)
        status = refuse(406401, u"the game's terms are not agreed");

    auto outcome = std::make_shared<GameCheckerOutcome>();
    if (status.external == 403201)
    {
        outcome->restrictInfo = std::make_unique<RestrictInfo>();
        RestrictInfo& r = *outcome->restrictInfo;
        r.startDt = kRestricted.startDt;
        r.endDt = kRestricted.endDt;
        r.type = kRestricted.type;
        r.blockReasonComment = kRestricted.comment;
        r.blockReasonCd = kRestricted.reasonCd;
        r.banTypeLabel = kRestricted.banLabel;
    }
    else if (status.external == 503100)
    {
        outcome->maintenanceInfo = std::make_unique<MaintenanceInfo>();
        MaintenanceInfo& m = *outcome->maintenanceInfo;
        m.startDt = kMaintenance.startDt;
        m.endDt = kMaintenance.endDt;
        m.type = kMaintenance.type;
        m.useYn = u"Y";
        m.title = kMaintenance.title;
        m.msg = kMaintenance.message;
        m.gameId = kMaintenance.gameId;
    }
    else if (status.code == Success)
    {
        newSession(g.steamUserId);
        const Session& s = g.session;
        outcome->accessToken = s.accessToken;
        outcome->refreshToken = s.refreshToken;
        outcome->expiresIn = s.expireIn;
        outcome->expireIn = static_cast<int32_t>(s.expireIn);
        outcome->member = std::make_unique<Member>();
        outcome->member->memberNo = s.memberNo;
        outcome->member->nickname = u"player" + num(s.memberNo);
        outcome->member->countryCd = kRegion.nation;
        outcome->member->providerCd = u"STEAM";
        outcome->user = std::make_unique<User>();
        outcome->user->serviceId = g.steamAppId;
        outcome->user->userId = num(s.memberNo);
        outcome->gdsInfo = regionInfo(KGameCheckerGdsInfo);
    }
    queueV2(onFinished, userData, V2GameCheckerForSteam, status, outcome);
}

EXPORT void Caldafen_APIModule_FetchGameTermsForSteam(Object* param, OnOutcomeV2 onFinished, void* userData)
{
    auto* p = as<FetchTermsParam>(param);
    Status status = requireInitialized();
    if (status.code == Success && (p->gameId.empty() || p->agType < 0 || p->agType > 2))
        status = fail(InvalidParam, u"a game id and a known AgType are required");

    auto outcome = std::make_shared<TermsOutcome>();
    if (status.code == Success)
    {
        for (const TermsDocument& document : kTermsDocuments)
        {
            TermsContent content;
            content.title = document.title;
            content.text = document.text;
            content.enforcedDt = document.enforcedDt;
            content.agreeType = kAgTypeNames[p->agType];
            outcome->contents.push_back(content);
        }
    }
    queueV2(onFinished, userData, V2FetchGameTermsForSteam, status, outcome);
}

EXPORT void Caldafen_APIModule_AgreeToGameTermsForSteam(Object* param, OnOutcomeV2 onFinished, void* userData)
{
    auto* p = as<SteamGameParam>(param);
    Status status = requireInitialized();
    if (status.code == Success && (p->gameId.empty() || p->steamSessionToken.empty()))
        status = fail(InvalidParam, u"a game id and a Steam session token are required");

    auto outcome = std::make_shared<AgreeOutcome>();
    if (status.code == Success)
    {
        g.agreedTerms.insert({ p->gameId, g.steamUserId });
        outcome->guid = mintGuid();
    }
    queueV2(onFinished, userData, V2AgreeToGameTermsForSteam, status, outcome);
}

EXPORT Object* Caldafen_APIModule_SetLanguage(const char16_t* lang) { return resultV2(V2SetLanguage, setLanguage(str(lang)).code); }

EXPORT Object* Caldafen_APIModule_GetGdsInfo(Object** outGdsInfo)
{
    Status status = requireInitialized();
    *outGdsInfo = status.code == Success ? handOver(regionInfo(KCaldafenGDSInfo).release()) : nullptr;
    return resultV2(V2GetGdsInfo, status.code);
}

EXPORT Object* Caldafen_APIModule_GetVersion(char16_t* outVersion, uint32_t length)
{
    copyOut(outVersion, length, kVersion);
    return resultV2(V2GetVersion, Success);
}

EXPORT bool Caldafen_IModuleTypeBase_ShouldDestroy(Object* self) { return self != nullptr && self->shouldDestroy; }
EXPORT void Caldafen_IModuleTypeBase_Destroy(Object* self) { delete self; }

EXPORT const char16_t* Caldafen_IModuleAPIResult_GetSDKName(Object*) { return kSdkName; }
EXPORT uint32_t Caldafen_IModuleAPIResult_GetMethodCode(Object* self) { return as<APIResult>(self)->methodCode; }
EXPORT uint32_t Caldafen_IModuleAPIResult_GetResultCode(Object* self) { return as<APIResult>(self)->resultCode; }

EXPORT Object* Caldafen_IModuleAPICallbackResult_GetResult(Object* self) { return &as<CallbackResult>(self)->result; }
EXPORT const char16_t* Caldafen_IModuleAPICallbackResult_GetErrorMsg(Object* self) { return text(as<CallbackResult>(self)->errorMsg); }
EXPORT int32_t Caldafen_IModuleAPICallbackResult_GetExternalError(Object* self) { return as<CallbackResult>(self)->externalError; }
EXPORT void* Caldafen_IModuleAPICallbackResult_GetUserData(Object* self) { return as<CallbackResult>(self)->userData; }

EXPORT void Caldafen_IModuleAPIInitializeParam_SetEnvironment(Object* self, const char16_t* val) { as<InitializeParam>(self)->environment = str(val); }
EXPORT void Caldafen_IModuleAPIInitializeParam_SetPlatformName(Object* self, const char16_t* val) { as<InitializeParam>(self)->platformName = str(val); }
EXPORT void Caldafen_IModuleAPIInitializeParam_SetSteamAppId(Object* self, const char16_t* val) { as<InitializeParam>(self)->steamAppId = str(val); }
EXPORT void Caldafen_IModuleAPIInitializeParam_SetSteamUserId(Object* self, const char16_t* val) { as<InitializeParam>(self)->steamUserId = str(val); }
EXPORT void Caldafen_IModuleGameCheckerForSteamParam_SetGameId(Object* self, const char16_t* val) { as<SteamGameParam>(self)->gameId = str(val); }
EXPORT void Caldafen_IModuleGameCheckerForSteamParam_SetSteamSessionToken(Object* self, const char16_t* val) { as<SteamGameParam>(self)->steamSessionToken = str(val); }
EXPORT void Caldafen_IModuleFetchGameTermsForSteamParam_SetGameId(Object* self, const char16_t* val) { as<FetchTermsParam>(self)->gameId = str(val); }
EXPORT void Caldafen_IModuleFetchGameTermsForSteamParam_SetAgType(Object* self, int32_t agType) { as<FetchTermsParam>(self)->agType = agType; }
EXPORT void Caldafen_IModuleAgreeToGameTermsForSteamParam_SetGameId(Object* self, const char16_t* val) { as<SteamGameParam>(self)->gameId = str(val); }
EXPORT void Caldafen_IModuleAgreeToGameTermsForSteamParam_SetSteamSessionToken(Object* self, const char16_t* val) { as<SteamGameParam>(self)->steamSessionToken = str(val); }

EXPORT bool Caldafen_IModuleCaldafenGDSInfo_GetIsDefault(Object* self) { return as<GdsInfo>(self)->isDefault; }
EXPORT const char16_t* Caldafen_IModuleCaldafenGDSInfo_GetNation(Object* self) { return text(as<GdsInfo>(self)->nation); }
EXPORT const char16_t* Caldafen_IModuleCaldafenGDSInfo_GetRegulation(Object* self) { return text(as<GdsInfo>(self)->regulation); }
EXPORT const char16_t* Caldafen_IModuleCaldafenGDSInfo_GetTimezone(Object* self) { return text(as<GdsInfo>(self)->timezone); }
EXPORT int32_t Caldafen_IModuleCaldafenGDSInfo_GetUtcOffset(Object* self) { return as<GdsInfo>(self)->utcOffset; }
EXPORT const char16_t* Caldafen_IModuleCaldafenGDSInfo_GetLang(Object* self) { return text(as<GdsInfo>(self)->lang); }
EXPORT bool Caldafen_IModuleGameCheckerForSteamGdsInfo_GetIsDefault(Object* self) { return as<GdsInfo>(self)->isDefault; }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamGdsInfo_GetNation(Object* self) { return text(as<GdsInfo>(self)->nation); }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamGdsInfo_GetRegulation(Object* self) { return text(as<GdsInfo>(self)->regulation); }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamGdsInfo_GetTimezone(Object* self) { return text(as<GdsInfo>(self)->timezone); }
EXPORT int32_t Caldafen_IModuleGameCheckerForSteamGdsInfo_GetUtcOffset(Object* self) { return as<GdsInfo>(self)->utcOffset; }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamGdsInfo_GetLang(Object* self) { return text(as<GdsInfo>(self)->lang); }

EXPORT int32_t Caldafen_IModuleGameCheckerForSteamMember_GetAccountType(Object* self) { return as<Member>(self)->accountType; }
EXPORT int64_t Caldafen_IModuleGameCheckerForSteamMember_GetMemberNo(Object* self) { return as<Member>(self)->memberNo; }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamMember_GetNickname(Object* self) { return text(as<Member>(self)->nickname); }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamMember_GetCountryCd(Object* self) { return text(as<Member>(self)->countryCd); }
EXPORT int64_t Caldafen_IModuleGameCheckerForSteamMember_GetRegDt(Object* self) { return as<Member>(self)->regDt; }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamMember_GetPersonVerifyYn(Object* self) { return text(as<Member>(self)->personVerifyYn); }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamMember_GetEmailVerifyYn(Object* self) { return text(as<Member>(self)->emailVerifyYn); }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamMember_GetParentVerifyYn(Object* self) { return text(as<Member>(self)->parentVerifyYn); }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamMember_GetProviderCd(Object* self) { return text(as<Member>(self)->providerCd); }
EXPORT int64_t Caldafen_IModuleGameCheckerForSteamMember_GetBirthDt(Object* self) { return as<Member>(self)->birthDt; }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamUser_GetServiceId(Object* self) { return text(as<User>(self)->serviceId); }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamUser_GetUserId(Object* self) { return text(as<User>(self)->userId); }

EXPORT int64_t Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetStartDt(Object* self) { return as<RestrictInfo>(self)->startDt; }
EXPORT int64_t Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetEndDt(Object* self) { return as<RestrictInfo>(self)->endDt; }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetType(Object* self) { return text(as<RestrictInfo>(self)->type); }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetBlockReasonComment(Object* self) { return text(as<RestrictInfo>(self)->blockReasonComment); }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetBlockReasonCd(Object* self) { return text(as<RestrictInfo>(self)->blockReasonCd); }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamRestrictInfo_GetBanTypeLabel(Object* self) { return text(as<RestrictInfo>(self)->banTypeLabel); }
EXPORT int64_t Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetStartDt(Object* self) { return as<MaintenanceInfo>(self)->startDt; }
EXPORT int64_t Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetEndDt(Object* self) { return as<MaintenanceInfo>(self)->endDt; }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetType(Object* self) { return text(as<MaintenanceInfo>(self)->type); }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetUseYn(Object* self) { return text(as<MaintenanceInfo>(self)->useYn); }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetTitle(Object* self) { return text(as<MaintenanceInfo>(self)->title); }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetMsg(Object* self) { return text(as<MaintenanceInfo>(self)->msg); }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamMaintenanceInfo_GetGameId(Object* self) { return text(as<MaintenanceInfo>(self)->gameId); }

EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamOutcome_GetAccessToken(Object* self) { return text(as<GameCheckerOutcome>(self)->accessToken); }
EXPORT const char16_t* Caldafen_IModuleGameCheckerForSteamOutcome_GetRefreshToken(Object* self) { return text(as<GameCheckerOutcome>(self)->refreshToken); }
EXPORT int64_t Caldafen_IModuleGameCheckerForSteamOutcome_GetExpiresIn(Object* self) { return as<GameCheckerOutcome>(self)->expiresIn; }
EXPORT int32_t Caldafen_IModuleGameCheckerForSteamOutcome_GetExpireIn(Object* self) { return as<GameCheckerOutcome>(self)->expireIn; }
EXPORT Object* Caldafen_IModuleGameCheckerForSteamOutcome_GetMember(Object* self) { return as<GameCheckerOutcome>(self)->member.get(); }
EXPORT Object* Caldafen_IModuleGameCheckerForSteamOutcome_GetUser(Object* self) { return as<GameCheckerOutcome>(self)->user.get(); }
EXPORT Object* Caldafen_IModuleGameCheckerForSteamOutcome_GetGdsInfo(Object* self) { return as<GameCheckerOutcome>(self)->gdsInfo.get(); }
EXPORT Object* Caldafen_IModuleGameCheckerForSteamOutcome_GetRestrictInfo(Object* self) { return as<GameCheckerOutcome>(self)->restrictInfo.get(); }
EXPORT Object* Caldafen_IModuleGameCheckerForSteamOutcome_GetMaintenanceInfo(Object* self) { return as<GameCheckerOutcome>(self)->maintenanceInfo.get(); }

EXPORT const char16_t* Caldafen_IModuleFetchGameTermsForSteamContent_GetTitle(Object* self) { return text(as<TermsContent>(self)->title); }
EXPORT const char16_t* Caldafen_IModuleFetchGameTermsForSteamContent_GetText(Object* self) { return text(as<TermsContent>(self)->text); }
EXPORT int64_t Caldafen_IModuleFetchGameTermsForSteamContent_GetEnforcedDt(Object* self) { return as<TermsContent>(self)->enforcedDt; }
EXPORT const char16_t* Caldafen_IModuleFetchGameTermsForSteamContent_GetAgreeType(Object* self) { return text(as<TermsContent>(self)->agreeType); }
EXPORT uint32_t Caldafen_IModuleFetchGameTermsForSteamOutcome_GetContentCount(Object* self) { return static_cast<uint32_t>(as<TermsOutcome>(self)->contents.size()); }
EXPORT Object* Caldafen_IModuleFetchGameTermsForSteamOutcome_GetContentAt(Object* self, uint32_t index)
{
    auto& contents = as<TermsOutcome>(self)->contents;
    return index < contents.size() ? &contents[index] : nullptr;
}
EXPORT const char16_t* Caldafen_IModuleAgreeToGameTermsForSteamOutcome_GetGuid(Object* self) { return text(as<AgreeOutcome>(self)->guid); }
