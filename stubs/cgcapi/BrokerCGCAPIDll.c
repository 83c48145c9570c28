/*
 * Stand-in for BrokerCGCAPIDll.dll, the broker's certificate (e-key) device library that
 * NorneTraAPI signs orders and reads certificate expiry with. This machine has no such device
 * and holds no certificate, so every call refuses with 5010 ("no matching certificate", which
 * NorneTraAPI.GetErrorMsg knows) and hands back no data. Mono maps the library's Windows path to
 * this one through NorneTra.dll.config.
 */
#include <stddef.h>

#define NO_MATCHING_CERTIFICATE 5010

int CGCAPI_PureSign(const char *data, unsigned int length, const char *subject, int flags, int hashAlgorithm,
                    int keyUsage, void **signature, int *signatureLength, void **certificate)
{
    *signature = NULL;
    *signatureLength = 0;
    *certificate = NULL;
    return NO_MATCHING_CERTIFICATE;
}

int CGCAPI_Encode(const unsigned char *data, int length, void **encoded, int *encodedLength)
{
    *encoded = NULL;
    *encodedLength = 0;
    return NO_MATCHING_CERTIFICATE;
}

int CGCAPI_CertGetSerialNumber(const char *certificate, int flags, void **serialNumber)
{
    *serialNumber = NULL;
    return NO_MATCHING_CERTIFICATE;
}

int CGCAPI_GetUserCertificate(const char *provider, const char *subject, int flags, int keyUsage, void **certificate)
{
    *certificate = NULL;
    return NO_MATCHING_CERTIFICATE;
}

int CGCAPI_CertGetNotAfter(const char *certificate, int flags, char *notAfter)
{
    if (notAfter != NULL)
        notAfter[0] = '\0';
    return NO_MATCHING_CERTIFICATE;
}
