/*
 * 替身（stand-in）：本地视频播放器 XSLocalPlayer.exe。
 * 把收到的每个参数（要播放的文件）作为一行追加到工作目录下的 played.txt，
 * 然后等待，直到被关闭（SIGTERM）。
 */
#include <stdio.h>
#include <unistd.h>

int main(int argc, char *argv[])
{
    FILE *f = fopen("played.txt", "a");
    if (f)
    {
        for (int i = 1; i < argc; i++)
            fprintf(f, "%s\n", argv[i]);
        fclose(f);
    }
    for (;;)
        pause();
}
