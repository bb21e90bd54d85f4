/*
 * Stand-in for the payment SDK's native library "sfunityoffline" (not the SDK's code): only the
 * functions APaymentHelper calls. It always answers as an unpaid device: pay sends PayResult a
 * failure, isPaid answers 0 and setPaid changes nothing. The context is the handle of the engine
 * stand-in's Android activity, whose first word is its UnitySendMessage.
 */
#include <stdio.h>

typedef void (*send_message)(const char *game_object, const char *method, const char *message);

typedef struct { send_message send; } activity;

void onInit_listener(activity *context, const char *game_object, const char *listener)
{
    context->send(game_object, listener, "{\"result\":\"0\"}");
}

void onExitWithUI(activity *context, const char *game_object, const char *method) { }

void pay(activity *context, const char *id, const char *game_object, const char *method)
{
    char message[256];
    snprintf(message, sizeof message, "{\"result\":\"1\",\"customParams\":\"%.200s\"}", id);
    context->send(game_object, method, message);
}

int isPaid(activity *context, const char *id) { return 0; }

void setPaid(activity *context, const char *id) { }

long getUserId(activity *context) { return 0; }

int isMusicEnabled(activity *context) { return 1; }
