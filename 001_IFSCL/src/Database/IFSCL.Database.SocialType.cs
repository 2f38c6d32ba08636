/*
 * Three enums, each starting at none = 0; kadicEchoes is 9 in SocialActionType but 8 in
 * SocialType, so the two never compare equal.
 */
namespace IFSCL.Database
{
    public enum SocialActionType { none, encourage, tacticalHelp, observe, participateMatch, listenStory, bitting, sportsExemption , shopMedicine, kadicEchoes }
    public enum SocialSubType { none, socialEntertainment , healthAndSafety }
    public enum SocialType { none, soccerMatch, babyFoot, gameLan ,  pengoPingou , robotMatch , skateboardCompetition  , oddDanceMove  , kadicEchoes,
        jimStory,
        yolandAsk}
}
