/*
 * Stand-in for the four Windows kernel32 profile functions that DRADAVAN's IniConfigFile calls
 * through DllImport("kernel32"): GetPrivateProfileString, WritePrivateProfileString,
 * GetPrivateProfileSectionNames and GetPrivateProfileSection. Built as libkernel32.so beside
 * DRADAVAN.dll, so that Mono finds it on a machine without Windows.
 *
 * Files are text with CRLF line ends (LF alone is read too). Section and key names match
 * without regard to case; blank lines and lines that start with ';' are not keys. A write
 * changes only the lines it names: every other byte of the file stays as it was.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

typedef struct
{
    char *data;
    size_t size;
} IniFile;

typedef struct
{
    size_t start;   /* first byte of the line */
    size_t end;     /* end of its text, before CR/LF */
    size_t next;    /* first byte of the following line */
} Line;

/* Windows paths may use '\' as separator. */
static char *FixPath(const char *thePath)
{
    char *aPath = strdup(thePath);
    for (char *p = aPath; *p; p++)
        if (*p == '\\') *p = '/';
    return aPath;
}

static void ReadFile(const char *thePath, IniFile *theFile)
{
    char *aPath = FixPath(thePath);
    FILE *f = fopen(aPath, "rb");
    theFile->data = NULL;
    theFile->size = 0;
    if (f != NULL)
    {
        fseek(f, 0, SEEK_END);
        long aSize = ftell(f);
        fseek(f, 0, SEEK_SET);
        theFile->data = malloc(aSize + 1);
        theFile->size = fread(theFile->data, 1, aSize, f);
        fclose(f);
    }
    free(aPath);
}

static int WriteFile(const char *thePath, const char *theParts[], const size_t theSizes[], int theCount)
{
    char *aPath = FixPath(thePath);
    FILE *f = fopen(aPath, "wb");
    free(aPath);
    if (f == NULL) return 0;
    for (int i = 0; i < theCount; i++)
        if (theSizes[i] > 0) fwrite(theParts[i], 1, theSizes[i], f);
    fclose(f);
    return 1;
}

/* Reads the line that starts at thePosition; returns 0 at the end of the file. */
static int NextLine(const IniFile *theFile, size_t thePosition, Line *theLine)
{
    if (thePosition >= theFile->size) return 0;
    size_t i = thePosition;
    while (i < theFile->size && theFile->data[i] != '\n') i++;
    theLine->start = thePosition;
    theLine->next = (i < theFile->size) ? i + 1 : i;
    if (i > thePosition && theFile->data[i - 1] == '\r') i--;
    theLine->end = i;
    return 1;
}

/* Trims the blanks around [*theStart, *theEnd). */
static void Trim(const char *theData, size_t *theStart, size_t *theEnd)
{
    while (*theStart < *theEnd && isspace((unsigned char)theData[*theStart])) (*theStart)++;
    while (*theEnd > *theStart && isspace((unsigned char)theData[*theEnd - 1])) (*theEnd)--;
}

static int SameName(const char *theData, size_t theStart, size_t theEnd, const char *theName)
{
    return strlen(theName) == theEnd - theStart && strncasecmp(theData + theStart, theName, theEnd - theStart) == 0;
}

/* A section header "[Name]": gives the trimmed name's bounds. */
static int IsHeader(const IniFile *theFile, const Line *theLine, size_t *theStart, size_t *theEnd)
{
    size_t s = theLine->start, e = theLine->end;
    Trim(theFile->data, &s, &e);
    if (e - s < 2 || theFile->data[s] != '[' || theFile->data[e - 1] != ']') return 0;
    s++;
    e--;
    Trim(theFile->data, &s, &e);
    *theStart = s;
    *theEnd = e;
    return 1;
}

/* A key line: gives the trimmed key and value; a line without '=' is a key with no value. */
static int IsKey(const IniFile *theFile, const Line *theLine, size_t *theKey, size_t *theKeyEnd, size_t *theValue, size_t *theValueEnd)
{
    size_t s = theLine->start, e = theLine->end;
    Trim(theFile->data, &s, &e);
    if (s == e || theFile->data[s] == ';') return 0;
    char *anEqual = memchr(theFile->data + s, '=', e - s);
    size_t aSplit = anEqual ? (size_t)(anEqual - theFile->data) : e;
    *theKey = s;
    *theKeyEnd = aSplit;
    *theValue = anEqual ? aSplit + 1 : e;
    *theValueEnd = e;
    Trim(theFile->data, theKey, theKeyEnd);
    Trim(theFile->data, theValue, theValueEnd);
    return 1;
}

/* Finds the section's header line; theBodyEnd is where its last line ends (the next header or
 * the end of the file). */
static int FindSection(const IniFile *theFile, const char *theSection, Line *theHeader, size_t *theBodyEnd)
{
    Line aLine;
    size_t aPosition = 0, s, e;
    int aFound = 0;
    while (NextLine(theFile, aPosition, &aLine))
    {
        if (IsHeader(theFile, &aLine, &s, &e))
        {
            if (aFound)
            {
                *theBodyEnd = aLine.start;
                return 1;
            }
            if (SameName(theFile->data, s, e, theSection))
            {
                *theHeader = aLine;
                aFound = 1;
            }
        }
        aPosition = aLine.next;
    }
    *theBodyEnd = theFile->size;
    return aFound;
}

/* Finds the key's line in the section; theLastKey is the section's last key line (or its header). */
static int FindKey(const IniFile *theFile, const Line *theHeader, size_t theBodyEnd, const char *theKey, Line *theKeyLine, Line *theLastKey)
{
    Line aLine;
    size_t aPosition = theHeader->next, k, ke, v, ve;
    int aFound = 0;
    *theLastKey = *theHeader;
    while (aPosition < theBodyEnd && NextLine(theFile, aPosition, &aLine))
    {
        if (IsKey(theFile, &aLine, &k, &ke, &v, &ve))
        {
            *theLastKey = aLine;
            if (!aFound && theKey != NULL && SameName(theFile->data, k, ke, theKey))
            {
                *theKeyLine = aLine;
                aFound = 1;
            }
        }
        aPosition = aLine.next;
    }
    return aFound;
}

/* Copies theCount bytes into the buffer, cut to its size less one, NUL-ended. */
static int CopyOut(char *theBuffer, int theSize, const char *theText, size_t theCount)
{
    if (theSize <= 0) return 0;
    if (theCount > (size_t)theSize - 1) theCount = theSize - 1;
    memcpy(theBuffer, theText, theCount);
    theBuffer[theCount] = 0;
    return (int)theCount;
}

int GetPrivateProfileString(const char *theSection, const char *theKey, const char *theDefault, char *theValue, int theSize, const char *theFilename)
{
    IniFile aFile;
    Line aHeader, aKeyLine, aLast;
    size_t aBodyEnd, k, ke, v, ve;
    int aResult;
    ReadFile(theFilename, &aFile);
    if (theSection != NULL && theKey != NULL
        && FindSection(&aFile, theSection, &aHeader, &aBodyEnd)
        && FindKey(&aFile, &aHeader, aBodyEnd, theKey, &aKeyLine, &aLast))
    {
        IsKey(&aFile, &aKeyLine, &k, &ke, &v, &ve);
        aResult = CopyOut(theValue, theSize, aFile.data + v, ve - v);
    }
    else
    {
        const char *aDefault = theDefault ? theDefault : "";
        aResult = CopyOut(theValue, theSize, aDefault, strlen(aDefault));
    }
    free(aFile.data);
    return aResult;
}

int WritePrivateProfileString(const char *theSection, const char *theKey, const char *theValue, const char *theFilename)
{
    IniFile aFile;
    Line aHeader, aKeyLine, aLast;
    size_t aBodyEnd;
    int aResult = 1;
    if (theSection == NULL || theFilename == NULL) return 0;
    ReadFile(theFilename, &aFile);
    const char *d = aFile.data ? aFile.data : "";
    char *aLine = NULL;
    if (theKey != NULL && theValue != NULL)
    {
        aLine = malloc(strlen(theKey) + strlen(theValue) + 4);
        sprintf(aLine, "%s=%s\r\n", theKey, theValue);
    }
    int aSection = FindSection(&aFile, theSection, &aHeader, &aBodyEnd);
    int aKey = aSection && FindKey(&aFile, &aHeader, aBodyEnd, theKey, &aKeyLine, &aLast);

    if (theKey == NULL)
    {
        /* Remove the header and every line up to the next header. */
        if (aSection)
        {
            const char *aParts[] = { d, d + aBodyEnd };
            size_t aSizes[] = { aHeader.start, aFile.size - aBodyEnd };
            aResult = WriteFile(theFilename, aParts, aSizes, 2);
        }
    }
    else if (theValue == NULL)
    {
        if (aKey)
        {
            const char *aParts[] = { d, d + aKeyLine.next };
            size_t aSizes[] = { aKeyLine.start, aFile.size - aKeyLine.next };
            aResult = WriteFile(theFilename, aParts, aSizes, 2);
        }
    }
    else if (aKey)
    {
        /* Replace the line's text and keep its own line end. */
        const char *aParts[] = { d, aLine, d + aKeyLine.end };
        size_t aSizes[] = { aKeyLine.start, strlen(aLine) - 2, aFile.size - aKeyLine.end };
        aResult = WriteFile(theFilename, aParts, aSizes, 3);
    }
    else if (aSection)
    {
        /* Insert right after the section's last key line. */
        size_t aPosition = aLast.next;
        int aNeedsEnd = aLast.next == aLast.end;
        const char *aParts[] = { d, "\r\n", aLine, d + aPosition };
        size_t aSizes[] = { aPosition, aNeedsEnd ? 2 : 0, strlen(aLine), aFile.size - aPosition };
        aResult = WriteFile(theFilename, aParts, aSizes, 4);
    }
    else
    {
        /* Append the section at the end of the file. */
        char *aHeaderText = malloc(strlen(theSection) + 5);
        sprintf(aHeaderText, "[%s]\r\n", theSection);
        int aNeedsEnd = aFile.size > 0 && d[aFile.size - 1] != '\n';
        const char *aParts[] = { d, "\r\n", aHeaderText, aLine };
        size_t aSizes[] = { aFile.size, aNeedsEnd ? 2 : 0, strlen(aHeaderText), strlen(aLine) };
        aResult = WriteFile(theFilename, aParts, aSizes, 4);
        free(aHeaderText);
    }
    free(aLine);
    free(aFile.data);
    return aResult;
}

/* Adds one NUL-ended entry to a list buffer, keeping room for the closing NUL. */
static void AddEntry(char *theBuffer, int theSize, int *theUsed, const char *theText, size_t theCount)
{
    if (*theUsed + (int)theCount + 2 > theSize) return;
    memcpy(theBuffer + *theUsed, theText, theCount);
    *theUsed += (int)theCount;
    theBuffer[(*theUsed)++] = 0;
}

static int EndList(char *theBuffer, int theSize, int theUsed)
{
    if (theSize <= 0) return 0;
    theBuffer[theUsed < theSize ? theUsed : theSize - 1] = 0;
    if (theUsed == 0 && theSize > 1) theBuffer[1] = 0;
    return theUsed;
}

int GetPrivateProfileSectionNames(char *theBuffer, int theSize, const char *theFilename)
{
    IniFile aFile;
    Line aLine;
    size_t aPosition = 0, s, e;
    int aUsed = 0;
    ReadFile(theFilename, &aFile);
    while (NextLine(&aFile, aPosition, &aLine))
    {
        if (IsHeader(&aFile, &aLine, &s, &e))
            AddEntry(theBuffer, theSize, &aUsed, aFile.data + s, e - s);
        aPosition = aLine.next;
    }
    free(aFile.data);
    return EndList(theBuffer, theSize, aUsed);
}

int GetPrivateProfileSection(const char *theSection, char *theBuffer, int theSize, const char *theFilename)
{
    IniFile aFile;
    Line aHeader, aLine;
    size_t aBodyEnd, k, ke, v, ve;
    int aUsed = 0;
    ReadFile(theFilename, &aFile);
    if (theSection != NULL && FindSection(&aFile, theSection, &aHeader, &aBodyEnd))
    {
        size_t aPosition = aHeader.next;
        while (aPosition < aBodyEnd && NextLine(&aFile, aPosition, &aLine))
        {
            if (IsKey(&aFile, &aLine, &k, &ke, &v, &ve))
            {
                char *anEntry = malloc(ve - k + 2);
                size_t n = ke - k;
                memcpy(anEntry, aFile.data + k, n);
                anEntry[n++] = '=';
                memcpy(anEntry + n, aFile.data + v, ve - v);
                AddEntry(theBuffer, theSize, &aUsed, anEntry, n + ve - v);
                free(anEntry);
            }
            aPosition = aLine.next;
        }
    }
    free(aFile.data);
    return EndList(theBuffer, theSize, aUsed);
}
